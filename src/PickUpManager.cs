/*
 * Counts pickups by type for the current run. GameManager.GetPickup forwards here, and
 * MissionManager reads the counters each tick. Crystals are also split into running and flying
 * tallies. Every pickup type plays a sound.
 */
using UnityEngine;

public class PickUpManager : MonoBehaviour {
    public enum PickUpType { PowerUp, Crystal, CrystalBonus };
	
	private static PickUpManager _instance;
	private Character character;

    public int amountPowerUp {get;set;}
    public int amountCrystals {get;set;}

    public int amountCrystalsRunning{
        get;
        set;
    }

    public int amountCrystalsFlying{
        get;
        set;
    }


    // Use this for initialization
    void Awake () {
		_instance = this;
		amountPowerUp = 0;
		amountCrystals = 0;
        amountCrystalsRunning = 0;
        amountCrystalsFlying = 0;
		character = Character.Instance;
	}

	public static PickUpManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (PickUpManager) FindObjectOfType(typeof(PickUpManager));
			}
			return _instance;
		}
	}

	/// <summary>
	/// A type not listed here does nothing.
	/// </summary>
	public void PickUps(PickUpType type)
	{
        if(type == PickUpType.PowerUp){
            PowerUp();
        }
        else if(type == PickUpType.Crystal){
            Crystal();
        }
        else if(type == PickUpType.CrystalBonus){
            CrystalBonus();
        }
	}

	private void PowerUp()
	{
		amountPowerUp ++;
        // Turns on Nature's Essence, under which GameManager.CharacterHit kills the enemy instead
        // of hurting the character.
        AvatarChangesManager.EnableNaturesEssence();
		AudioControl.Instance.powerUpAudio.Play();
	}

	private void Crystal()
	{
        amountCrystals ++;
        // Crystals taken in other modes add only to the total, so the total can exceed running
        // plus flying.
        if(Character.Instance.mode == Character.Mode.Running) amountCrystalsRunning ++;
        else if(Character.Instance.mode == Character.Mode.Flying) amountCrystalsFlying ++;
		AudioControl.Instance.crystalAudio.Play();
	}

    private void CrystalBonus()
	{
		// A bonus crystal plays the sound but changes no counter.
		AudioControl.Instance.crystalAudio.Play();
	}

}
