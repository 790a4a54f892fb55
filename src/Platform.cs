/*
 * Platform piece that, on Awake, caches its transform, loads its spot data from Resources by
 * prefab name and chooses its list of possible next platforms. Reset activates and places it, then
 * spawns enemies and pickups at the loaded spots relative to its position. Hide deactivates it and
 * parks it at GameManager.Limbo.
 */
using UnityEngine;
using System.Collections;

public class Platform : Environment
{
    public Platform[] prefabs;

    public bool loadSpots = true;

    private PlatformSpotsHolder spotsHolder;

    private ArrayList availablePlatforms;

    public Transform myTransform {
        get;
        set;
    }

    public GameObject myGameObject {
        get;
        set;
    }

    #region MonoBehaviour Methods

    void Awake()
    {
        // Cache
        myTransform  = transform;
        myGameObject = myTransform.gameObject;

        //Load spots
        LoadSpots();

        // A prefab's own list takes priority; an empty one falls back to the controller's shared
        // list.
        if (prefabs.Length > 0) availablePlatforms = new ArrayList(prefabs);
        else                    availablePlatforms = new ArrayList(PlatformController.Instance.prefabs);
    }

    #endregion

    #region Methods

    private void LoadSpots()
    {
        if (!loadSpots) return;

        // The Resources asset name must match the name without the "(Clone)" suffix.
        string name   = gameObject.name.Replace( "(Clone)", "" );
        spotsHolder   = (PlatformSpotsHolder)Resources.Load( "PlatformSpotsHolders/" + name );

        // A missing asset is logged and replaced by an empty holder, so spawning receives empty
        // lists instead of a null holder.
        if (!spotsHolder) 
        {
            spotsHolder = new PlatformSpotsHolder();
            Debug.LogError( "PlatformSpotsHolder para " + gameObject.name + " nao encontrado." );
        }
    }

    /// <summary>
    /// Keeps candidates whose height added to y lies strictly inside the controller's limits, and
    /// reports their smallest and largest widths; e.g. y 2, height 3 and limits 0..10 keep the
    /// candidate. With no match, min stays at int.MaxValue and max at int.MinValue, so check the
    /// count first.
    /// </summary>
    public ArrayList OnlyAvailable( float x, float y, out float min, out float max ) 
    {
        ArrayList available = new ArrayList();

        min = int.MaxValue;
        max = int.MinValue;

        foreach (Platform platform in availablePlatforms) 
        {
            if ( y + platform.Height() > PlatformController.Instance.limit.min &&
                 y + platform.Height() < PlatformController.Instance.limit.max) 
            {
                max = Mathf.Max( platform.Width(), max );
                min = Mathf.Min( platform.Width(), min );
                available.Add( platform );
            }
        }

        return available;
    }

    public Vector3 GetRespawnPosition()
    {
        Vector3 position = WorldBegin();
        // E.g. a width of 20 puts the respawn point 2 units past the start and 3 units up.
        position.x += Width() * 0.1f;
        position.y += 3;
        return position;
    }

    #endregion

    #region Environment Methods

    public override void Reset(Vector3 position, Quaternion rotation)
    {
        myGameObject.SetActiveRecursively( true );
        myTransform.position = position;

        SortSpots();
    }

    public override void Hide()
    {
        myGameObject.SetActiveRecursively( false );
        myTransform.position = GameManager.Limbo;
    }

    #endregion

    private void SortSpots()
    {
        // Spots are placed relative to the platform's current position, so this must follow the
        // move in Reset.
        EnemyController.Instance.Spawn(spotsHolder.enemiesSpots, myTransform.position);

        PickupController.Instance.SpawnHard(  spotsHolder.hardSpots,   myTransform.position );
        PickupController.Instance.SpawnNormal(spotsHolder.normalSpots, myTransform.position );
    }
}
