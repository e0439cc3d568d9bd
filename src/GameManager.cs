/*
 * A lazily created singleton holds shared progress: the drag start position used by Drag and
 * counters such as loadedCount and lastBoxCount, which basketLoadingScript increments.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager

{

    private static GameManager instance = null;
    /// Member variable
    public Vector3 is_old_position;
    public int cottonCuttingCount;
    public int draggingCount;
    public int dotsCount;
    public int polyesterDotsCount;
    public int garageItemsCount;
    public int loadedCount;
    public int packingBoxCount;
    public int truckBoxCount;
    public bool detectingFlag;
    public int lastBoxCount;

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
                instance = new GameManager();

            return instance;
        }
    }

    /// <summary>
    /// The private constructor forces all access through Instance.
    /// </summary>
    private GameManager()
    {
    }
}
