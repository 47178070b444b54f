/*
 * Tints every bottom block with the theme's dark color; Init runs right after Instantiate, before
 * Start reads theme.
 */
using UnityEngine;

public class StageBottom : MonoBehaviour {
    public SpriteRenderer[] blocks;
    BackGroundTheme theme;

    public void Init(BackGroundTheme theme_)
    {
        theme = theme_;
    }

    private void Start()
    {
        Color darkThemeColor = (ThemeInfo.instance.GetDarkThemeColor(theme));
        for (int i = 0; i < blocks.Length; i++)
        {
            blocks[i].color = darkThemeColor;
        }
    }
}
