/*
 * Holds a per-theme color palette, filled in Start and read through getters that index by theme.
 * Each theme's select button color tints the character select buttons, and the other palettes give
 * theme colors for HP, pause buttons and transparent or opaque surfaces.
 */
using UnityEngine;

/// <summary>
/// Singleton palette holder: each array has one entry per BackGroundTheme value, indexed by the
/// enum's int.
/// </summary>
public class ThemeInfo : MonoBehaviour 
{
	/// <summary>
	/// Set by the first Awake only; a later instance does not replace it.
	/// </summary>
	public static ThemeInfo instance;
	private ThemeInfo() { }

	/// <summary>
	/// One slot per theme; a theme added without a color here gets the default (clear) color.
	/// </summary>
	Color[] transparentColorType1 = new Color[(int)BackGroundTheme.Count];
	Color[] transparentColorType2 = new Color[(int)BackGroundTheme.Count];
	Color[] opacityColor = new Color[(int)BackGroundTheme.Count];
	Color[] hpColor = new Color[(int)BackGroundTheme.Count];
	Color[] pauseButtonColor = new Color[(int)BackGroundTheme.Count];
	Color[] selectButtonColor = new Color[(int)BackGroundTheme.Count];
	
	void Awake()
	{
		if (instance == null) {
			instance = this;
		}
	}

	void Start () 
	{
		// Filled in Start rather than Awake, so a getter called before this object's Start returns
		// a default color.
		InitColor();
	}

	void InitColor()
	{
		// Transparent Color (TYPE1)
		transparentColorType1[(int)(BackGroundTheme.Forest)] = new Color(0.5f, 0.5f, 0.0f, 0.6f);
		// Each palette assigns all four themes: Forest, Desert, Winter and Jungle.
		transparentColorType1[(int)(BackGroundTheme.Desert)] = new Color(0.7f, 0.4f, 0.0f, 0.6f);
		transparentColorType1[(int)(BackGroundTheme.Winter)] = new Color(0.0f, 0.2f, 1.0f, 0.6f);
		transparentColorType1[(int)(BackGroundTheme.Jungle)] = new Color(0.0f, 0.4f, 0.0f, 0.6f);
		
		// Transparent Color (TYPE2)
		transparentColorType2[(int)(BackGroundTheme.Forest)] = new Color(0.5f, 0.0f, 0.0f, 0.6f);
		transparentColorType2[(int)(BackGroundTheme.Desert)] = new Color(0.0f, 0.25f, 0.0f, 0.6f);
		transparentColorType2[(int)(BackGroundTheme.Winter)] = new Color(0.5f, 0.0f, 1.0f, 0.6f);
		transparentColorType2[(int)(BackGroundTheme.Jungle)] = new Color(0.4f, 0.4f, 0.0f, 0.6f);
		
		// OpacityColor
		opacityColor[(int)(BackGroundTheme.Forest)] = new Color(0.6f, 0.3f, 0.2f, 1.0f);
		opacityColor[(int)(BackGroundTheme.Desert)] = new Color(1.0f, 0.71f, 0.35f, 1.0f);
		opacityColor[(int)(BackGroundTheme.Winter)] = new Color(0.0f, 0.35f, 0.7f, 1.0f);
		opacityColor[(int)(BackGroundTheme.Jungle)] = new Color(0.53f, 0.61f, 0.0f, 1.0f);
		
		// HP Color
		hpColor[(int)(BackGroundTheme.Forest)] = new Color(0.0f, 0.0f, 0.0f, 1.0f);
		// Forest's HP color is opaque black, unlike the other three themes.
		hpColor[(int)(BackGroundTheme.Desert)] = new Color(0.25f, 1.0f, 0.0f, 1.0f);
		hpColor[(int)(BackGroundTheme.Winter)] = new Color(0.1f, 0.35f, 1.0f, 1.0f);
		hpColor[(int)(BackGroundTheme.Jungle)] = new Color(0.2f, 0.3f, 0.0f, 1.0f);
		
		// Pause Button Color
		pauseButtonColor[(int)(BackGroundTheme.Forest)] = new Color(1.0f, 0.35f, 0.3f, 1.0f);
		pauseButtonColor[(int)(BackGroundTheme.Desert)] = new Color(0.1f, 0.3f, 0.0f, 1.0f);
		pauseButtonColor[(int)(BackGroundTheme.Winter)] = new Color(0.0f, 0.35f, 1.0f, 1.0f);
		pauseButtonColor[(int)(BackGroundTheme.Jungle)] = new Color(0.2f, 0.3f, 0.0f, 1.0f);

		// Select Button Color
		selectButtonColor[(int)(BackGroundTheme.Forest)] = new Color(0.9f, 0.6f, 0.3f, 0.5f);
		selectButtonColor[(int)(BackGroundTheme.Desert)] = new Color(0.7f, 0.8f, 0.5f, 0.5f);
		selectButtonColor[(int)(BackGroundTheme.Winter)] = new Color(0.2f, 0.7f, 0.9f, 0.5f);
		selectButtonColor[(int)(BackGroundTheme.Jungle)] = new Color(0.4f, 0.3f, 0.0f, 0.5f);
	}

	/// <summary>
	/// The getters do no range check; a value that is no theme, such as Count, throws.
	/// </summary>
	public Color GetHpColor(BackGroundTheme theme)
	{
		return hpColor[(int)theme];
	}

	/// <summary>
	/// The Bright getters read the two transparent palettes, both at alpha 0.6. GetDarkThemeColor
	/// reads the fully opaque palette.
	/// </summary>
	public Color GetBrightThemeColor1(BackGroundTheme theme)
	{
		return transparentColorType1[(int)theme];
	}

	public Color GetBrightThemeColor2(BackGroundTheme theme)
	{
		return transparentColorType2[(int)theme];
	}

	public Color GetDarkThemeColor(BackGroundTheme theme)
	{
		return opacityColor[(int)theme];
	}

	public Color GetPauseButtonColor(BackGroundTheme theme)
	{
		return pauseButtonColor[(int)theme];
	}

	/// <summary>
	/// Read by SelectMenu.SetBG as the base tint for both select buttons.
	/// </summary>
	public Color GetSelectButtonColor(BackGroundTheme theme)
	{
		return selectButtonColor[(int)theme];
	}
}
