/*
 * Builds the world for a match. It picks a random stage layout, adds a bottom piece that is bright
 * for Winter and dark otherwise, and adds the stage layout and the theme's background. It then
 * passes the theme to the manager's UI and to the background music. The bottom and stage prefabs
 * are parented under this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageDesigner : MonoBehaviour
{
    public static StageDesigner instance;

    public Sprite[] itemBlockSprites = new Sprite[(int)ItemType.Count];
    public GameObject[] prefab_WorldUnderBright = new GameObject[1];
    public GameObject[] prefab_WorldUnderDark = new GameObject[1];
    public GameObject[] prefab_WorldOver = new GameObject[1];
    public GameObject[] prefab_BackGround = new GameObject[(int)BackGroundTheme.Count];

    private const int worldType = 1;

    private StageDesigner()
    {

    }

    private void Awake()
    {
        instance = this;
    }

    public void WorldGen()
    {
        BackGroundTheme worldTheme = Config.theme;

        int index = 0;

        // Both game types currently pick uniformly over all stage prefabs.
        if (Config.gameType == GameType.OnePlayer)
        {
            index = GetRandomStageIndexForOnePlayer(); 
        }
        else if (Config.gameType == GameType.TwoPlayer)
        {
            index = GetRandomStageIndexForTwoPlayers();
        }

        if (worldTheme == BackGroundTheme.Winter)
        {
            Instantiate(prefab_WorldUnderBright[0], transform).GetComponent<StageBottom>().Init(worldTheme);
        }
        else
        {
            Instantiate(prefab_WorldUnderDark[0], transform).GetComponent<StageBottom>().Init(worldTheme);
        }

        Instantiate(prefab_WorldOver[index], transform).GetComponent<Stage>().Init(worldTheme);

        Instantiate(prefab_BackGround[(int)worldTheme]);

        // Needs ShootingGameManager.instance, which is set in that manager's Awake before this
        // runs from its Start.
        ShootingGameManager.instance.SetUITheme(worldTheme);
        SoundManager.instance.Play_BgmTheme(worldTheme);
    }

    public int GetRandomStageIndexForOnePlayer()
    {
        return Random.Range(0, prefab_WorldOver.Length);
    }

    public int GetRandomStageIndexForTwoPlayers()
    {
        return Random.Range(0, prefab_WorldOver.Length);
    }
}
