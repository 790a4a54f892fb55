/*
 * Trunk piece that loads its spot data from Resources and its candidate next pieces in Start.
 * Reset moves and rotates it, and spawns enemies and normal pickups at the spots only once Start
 * has run, since Start is where the holder is loaded.
 */
using UnityEngine;
using System.Collections;

public class Trunk : Environment
{
    public Trunk[] prefabs;

    private ArrayList availableTrunks;
    private TrunkSpotsHolder spotsHolder;

    private bool started = false;

    #region MonoBehaviour Methods

    void Start()
    {
        LoadSpots();

        if (prefabs.Length > 0)
            availableTrunks = new ArrayList(prefabs);
        else
            availableTrunks = new ArrayList(TrunkController.Instance.prefabs);

        started = true;
    }

    #endregion

    #region Methods

    private void LoadSpots()
    {
        string name   = gameObject.name.Replace( "(Clone)", "" );
        spotsHolder   = (TrunkSpotsHolder)Resources.Load("TrunkSpotsHolders/" + name);

        if (!spotsHolder) 
        {
            // A missing asset is only logged, and spotsHolder stays null.
            Debug.LogError( "TrunkSpotsHolder para " + gameObject.name + " nao encontrado." );
        }
    }

    public ArrayList OnlyAvailable()
    {
        // Returns the list itself, not a copy, so changes made by the caller affect this trunk.
        return availableTrunks;
    }

    #endregion

    #region Environment Methods

    public override void Reset(Vector3 position, Quaternion rotation)
    {
        transform.position = position;
        transform.rotation = rotation;

        if ( started ) SortSpots();
    }

    private void SortSpots()
    {
        EnemyController.Instance.Spawn(spotsHolder.enemiesSpots, transform.position);

        PickupController.Instance.SpawnNormal(spotsHolder.normalSpots, transform.position);
    }

    public override void Hide()
    {
        gameObject.SetActiveRecursively( false );
        transform.position = GameManager.Limbo;
    }

    #endregion
}
