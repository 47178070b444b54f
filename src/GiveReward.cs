/// <summary>
/// Parameterless callback; ShopPanel passes one to AdSystem.ShowAd to grant the ad reward.
/// </summary>
public delegate void GiveReward();
