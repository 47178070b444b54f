/*
 * Plays its animation when shown; a background tap saves "tuto" as 1 so GameStartRoutine skips it
 * later, starts the first turn and destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : HidablePanel
{
    public override void Show()
    {
        base.Show();
        GetComponent<Animator>().Play("tutorial");
    }

    public void OnClickBg()
    {
        PlayerPrefs.SetInt("tuto", 1);
        ShootingGameManager.instance.EndTutorial();
        Destroy(this.gameObject);
    }
}
