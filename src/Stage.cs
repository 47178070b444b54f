/*
 * Sets up one instantiated stage layout through Init, which StageDesigner.WorldGen calls. Init
 * shuffles the item list and gives item i to the i-th block on both sides, so the two halves hold
 * the same items. It then tints three sprite groups with theme colors and removes a random subset
 * of optional blocks.
 */
using UnityEngine;

public class Stage : MonoBehaviour
{
    private BackGroundTheme theme;
    /// <summary>
    /// Both block arrays need at least as many entries as itemsToAllocate.
    /// </summary>
    public ItemBlock[] leftItems;
    public ItemBlock[] rightItems;
    public ItemType[] itemsToAllocate; // leftItems와 rightItems에 까는 items

    public SpriteRenderer[] transparentType1;
    public SpriteRenderer[] transparentType2;
    public SpriteRenderer[] opacityType;

    //for Random Delete -----
    public GameObject[] randomBlocks;
    //-----------------------

    public void Init(BackGroundTheme theme_)
    {
        theme = theme_;
        RandomizeItem();
        for (int i = 0; i < itemsToAllocate.Length; i++)
        {
            leftItems[i].Init(itemsToAllocate[i]);
            rightItems[i].Init(itemsToAllocate[i]);
        }

        ColorProcessing();
        RandomDelete(); // for Random Delete
    }

    /// <summary>
    /// Makes ten swaps, each exchanging the first entry with a randomly chosen one, possibly
    /// itself. The array is changed in place and needs at least one entry.
    /// </summary>
    private void RandomizeItem()
    {
        for (int i = 0; i < 10; i++)
        {
            int rand = Random.Range(0, itemsToAllocate.Length);
            ItemType temp = itemsToAllocate[0];
            itemsToAllocate[0] = itemsToAllocate[rand];
            itemsToAllocate[rand] = temp;
        }
    }

    /// <summary>
    /// The first group gets bright color 1, the second gets bright color 2, and the opaque group
    /// gets the dark color.
    /// </summary>
    private void ColorProcessing()
    {
        Color brightThemeColor = (ThemeInfo.instance.GetBrightThemeColor1(theme));

        for (int i = 0; i < transparentType1.Length; i++)
        {
            transparentType1[i].color = brightThemeColor;
        }
        brightThemeColor = ThemeInfo.instance.GetBrightThemeColor2(theme);
        for (int i = 0; i < transparentType2.Length; i++)
        {
            transparentType2[i].color = brightThemeColor;
        }

        Color darkThemeColor = (ThemeInfo.instance.GetDarkThemeColor(theme));
        for (int i = 0; i < opacityType.Length; i++)
        {
            opacityType[i].color = darkThemeColor;
        }
    }

    // 67%의 확률로 randomBlocks를 Delete 한다
    public void RandomDelete()
    {
        for(int i = 0; i < randomBlocks.Length; i++)
        {
            int rand = Random.Range(0, 3);
            // 0일때는 아무것도 하지 않는다
            if(rand != 0) {
                Destroy(randomBlocks[i]);
            }
        }
    }
}
