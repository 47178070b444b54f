/*
 * Confirmation panel for quitting: each Show rewrites the three labels in English, or in Korean
 * for any other language, and ExitTheGame calls Application.Quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitPanel : HidablePanel 
{
	public Text yes;
	public Text no;
	public Text exit;

	public override void Show ()
	{
		base.Show ();
		if (PlayerData.Language == LanguageType.English) {
			yes.text = "Yes";
			no.text = "No";
			exit.text = "Do you really want to Quit?";
		} else {
			yes.text = "예";
			no.text = "아니오";
			exit.text = "게임을 종료하시겠습니까?";
		}
	}

	public void ExitTheGame()
	{
		Application.Quit();
	}
}
