/*
 * Keeps the player's persistent profile as a ProfileData object that is serialized to XML,
 * encrypted with Rijndael and stored as Base64 text in game_data.xml under
 * Application.persistentDataPath. Every static property goes through getDataSingleton, so the
 * first access loads the file and pushes the saved mission, consumable and equipment state into
 * the MissionDispatcher and InventoryDispatcher lists. Save runs the other way: it reads those
 * lists back into the data, adds elapsed play time and rewrites the file. Most setters change only
 * memory, and the change reaches disk on the next Save, which UpdateInfo, SoundEnabled and
 * application quit trigger.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Security.Cryptography;

public class Profile : MonoBehaviour {

	
	public IlsClientComponent ClientComponent;
	public TestCaseButtonLayout mTestCaseButtonLayout;
	
	#region Persistence
	private static ProfileData _data = null;
	private static bool saveNotRead = false;
	/// <summary>
	/// Guards the lazy load so that concurrent first accesses read the file only once.
	/// </summary>
	private static object syncObj = new object();
	#endregion
	
	public static Profile Instance;
	
	void Start () 
	{
		Instance = this;
	}
	
    /// <summary>
    /// Save catches its own file errors, so the analytics event below is still sent when writing
    /// fails.
    /// </summary>
    void OnApplicationQuit()
	{
		Save();
		
		System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
		parameters.Add("Number of tries", numberTries.ToString());
		FlurryAgent.logEvent("On application end", parameters, false);
	}
	
	#region Load/Save
    
	public static int numberTries = 0;
		
	private static ProfileData getDataSingleton()
	{
		lock(syncObj) 
		{
			if (_data == null)
			{
				// The lock is re-entrant and _data is set here, before MissionsState is read
				// below, so that property's own call into getDataSingleton returns the just-loaded
				// data instead of loading again.
				_data = Load();
				if (_data == null)
				{
					Debug.LogError("[Profile] data -- Error -- null reference of _data...");
					return null;
				}
				
				// Updating missions
				System.Collections.Generic.List<Mission> allMissions = MissionDispatcher.getAllMissions(); //return in quest order
				int count = 0;
				foreach(Mission m in allMissions)
				{
					// Saved states map by position in quest order: 0 gives Opened and any other
					// value gives Completed. Missions past the end of the saved list start Opened,
					// and with an empty list they all do.
					if(count < MissionsState.Count)
					{
						if(MissionsState[count] == 0)
						{
							m.state = Mission.State.Opened;
						}
						else
						{
							m.state = Mission.State.Completed;
						}
					}
					else
					{
						m.state = Mission.State.Opened;
					}
					count++;
				}
				
				// Updating Consumables
				System.Collections.Generic.List<ConsumableItemData> consumables = InventoryDispatcher.getConsumableList();
				// Saved counts apply only when their length matches the current list; a new
				// profile has empty lists, so items keep the counts they already hold.
				if(_data.consumableItemsCount.Count == consumables.Count)
				{
					count = 0;
					for(; count < consumables.Count; count++)
					{
						consumables[count].count = _data.consumableItemsCount[count];
					}
				}
				
				// Updating Equipments
				System.Collections.Generic.List<EquipmentItemData> equipments = InventoryDispatcher.getEquipmentList();
				if(_data.equipmentItemsBought.Count == equipments.Count)
				{
					count = 0;
					for(; count < equipments.Count; count++)
					{
						equipments[count].bought = _data.equipmentItemsBought[count];
						// One item at most is marked equipped, the one whose index equals
						// currentEquippedItem; the default -1 matches none, and with 4 items and a
						// value of 2 only item 2 is equipped.
						if(count == _data.currentEquippedItem)
						{
							equipments[count].equipped = true;
						}
						else
						{
							equipments[count].equipped = false;
						}
					}
				}
			}
			
			return _data;
		}
	}	
	
	#region Getters & Seeters
	
	public static bool ItemFromFacebook { get { return getDataSingleton().itemFromFacebook; } 
											set { getDataSingleton().itemFromFacebook = value; } }
	
	public static ulong PlayTime { get { return getDataSingleton().playTime; } 
											set { getDataSingleton().playTime = value; } }
	
	public static bool AlreadyBoughtItem { get { return getDataSingleton().alreadyBoughtItem; } 
											set { getDataSingleton().alreadyBoughtItem = value; } }
	
	/// <summary>
	/// Has no setter; UpdateInfo is the method in this class that raises it.
	/// </summary>
	public static int BestRun { get { return getDataSingleton().bestRun; } }
	
	public static bool SoundEnabled { get { return getDataSingleton().soundOn; } 
											// This is the only setter that saves at once, so the
											// sound choice reaches disk without waiting for a
											// later Save.
											set { getDataSingleton().soundOn = value; Save(); } }
	
	public static bool RunTutorial { get { return getDataSingleton().runTutorial; } 
											set { getDataSingleton().runTutorial = value; } }
	
	public static int CurrentEquippedItem { get { return getDataSingleton().currentEquippedItem; } 
											set { getDataSingleton().currentEquippedItem = value; } }
	public static System.Collections.Generic.List<int> MissionsState { get { return getDataSingleton().missionsData; } 
											set { getDataSingleton().missionsData = value; } }
	
	public static System.Collections.Generic.List<int> ConsumableItemsCount { get { return getDataSingleton().consumableItemsCount; } 
											set { getDataSingleton().consumableItemsCount = value; } }
	
	public static System.Collections.Generic.List<bool> EquipmentItemsBought { get { return getDataSingleton().equipmentItemsBought; } 
											set { getDataSingleton().equipmentItemsBought = value; } }
	
	public static int TotalCoins { get { return getDataSingleton().totalCoins; } 
											set { getDataSingleton().totalCoins = value; } }
	
	public static int TapCoins { get { return getDataSingleton().tapCoins; } 
											set { getDataSingleton().tapCoins = value; } }
	
	public static int BillingCoins { get { return getDataSingleton().billingCoins; } 
											set { getDataSingleton().billingCoins = value; } }
	
	public static string userId { get { return getDataSingleton().mOwnID; } 
											set { getDataSingleton().mOwnID = value; } }

	public static string mGameName = "SkylandRunner";
	
	public static int LastRandomEquipPicked { get { return getDataSingleton().lastRandomEquipPicked; }
											set { getDataSingleton().lastRandomEquipPicked = value; } }
	
	public static ulong LastNotifyItemsToBuy { get { return getDataSingleton().lastNotifyItemsToBuy; }
											set { getDataSingleton().lastNotifyItemsToBuy = value; } }
	
	public static float lastSaveTime = 0f;
	
	#endregion
	
	/// <summary>
	/// Folds the finished run from GameResult into the lifetime totals and saves: a run of 620 with
	/// bestRun 500 raises bestRun to 620, while a run of 400 leaves it.
	/// </summary>
	public static void UpdateInfo() {
		getDataSingleton().totalDistance += GameResult.Distance;
		getDataSingleton().totalCoins += GameResult.Score;
		if(getDataSingleton().bestRun < GameResult.Distance) {
			getDataSingleton().bestRun = GameResult.Distance;
		}
		Save();
	}
	
	static private String FileName {
        get { return "game_data.xml"; }
    }
	
	/// <summary>
	/// Returns a new profile when no file exists, when it can't be opened, and when reading,
	/// decrypting or parsing throws.
	/// </summary>
	static ProfileData Load () {
		FileStream stream = null;

		ProfileData temp = null;

		try  {
            string fullPath = GetSaveFileFullPath();
			
			// A missing file and an unopenable file both give a null stream; File.Exists tells
			// them apart.
			stream = GetFileStreamRead();
			// A save that exists but can't be opened is kept: Save won't write the new profile over it.
			saveNotRead = stream == null && File.Exists(fullPath);
			
			if (stream != null)
			{
				StreamReader reader = new StreamReader(stream);
				// Decrypt throws on text that is not valid Base64 or does not decrypt with the
				// key, and that lands in the catch below.
				string decrypted = Decrypt(reader.ReadToEnd());
				
				MemoryStream memory = new MemoryStream();
				StreamWriter writer = new StreamWriter(memory);
				writer.Write(decrypted);
				writer.Flush();
				// The writer leaves the position at the end of the text, so without rewinding
				// Deserialize would find no XML to read.
				memory.Seek(0, System.IO.SeekOrigin.Begin);
				
				XmlSerializer serializer = new XmlSerializer(typeof(ProfileData));
				temp = (ProfileData)serializer.Deserialize(memory);	
			}
			else 
			{
				// Defaults for a first run; a currentEquippedItem of -1 matches no item index, so
				// nothing is marked equipped.
				temp = new ProfileData();
				
				temp.playTime = 0;
				temp.alreadyBoughtItem = false;
				
				temp.missionsData = new System.Collections.Generic.List<int>();
				temp.consumableItemsCount = new System.Collections.Generic.List<int>();
				temp.equipmentItemsBought = new System.Collections.Generic.List<bool>();
				temp.currentEquippedItem = -1;
			}
		} 
		catch (Exception e) 
		{
            Debug.LogWarning("[Profile:Load] Error:" + e.Message);
			// A save that can't be decrypted or parsed is lost: the next save writes the new profile
			// in its place.
			temp = new ProfileData();
		} 
		finally 
		{
            if (stream != null) 
			{
                stream.Close();
            }
        }
		
		return temp;
	}
	
	/// <summary>
	/// Does nothing until the profile has been loaded, or while the existing file couldn't be opened,
	/// so a save never replaces the file with defaults that were never read.
	/// </summary>
	public static void Save () {
		if(_data == null || saveNotRead)
		{
			return;
		}
		
		FileStream stream = null;
		
        try
		{	
			// Play time grows by whole seconds since the last save, with the fraction dropped: a
			// lastSaveTime of 10.2 and a Time.time of 25.9 add 15. The first save counts from
			// startup because lastSaveTime starts at 0.
			PlayTime += (ulong)(Time.time - lastSaveTime);
			lastSaveTime = Time.time;
			
			// Gets missions state
			System.Collections.Generic.List<Mission> activeMissions = MissionDispatcher.getAllMissions();
			// Writes 0 for Opened and 1 for any other state, the inverse of the mapping
			// getDataSingleton applies on load, in getAllMissions order.
			MissionsState = new System.Collections.Generic.List<int>();
			foreach(Mission m in activeMissions)
			{
				if(m.state == Mission.State.Opened)
				{
					MissionsState.Add(0);
				}
				else
				{
					MissionsState.Add(1);
				}
			}
			
			// Gets consumables state
			ConsumableItemsCount = new System.Collections.Generic.List<int>();
			System.Collections.Generic.List<ConsumableItemData> consumables = InventoryDispatcher.getConsumableList();
			foreach(ConsumableItemData item in consumables)
			{
				ConsumableItemsCount.Add(item.count);
			}
			
			// Gets equipments state
			EquipmentItemsBought = new System.Collections.Generic.List<bool>();
			System.Collections.Generic.List<EquipmentItemData> equipments = InventoryDispatcher.getEquipmentList();
			int curequipped = 0;
			foreach(EquipmentItemData item in equipments)
			{
				EquipmentItemsBought.Add(item.bought);
				// If several items are equipped the last one wins; if none is, CurrentEquippedItem
				// keeps its previous value.
				if(item.equipped)
				{
					CurrentEquippedItem = curequipped;
				}
				curequipped++;
			}
			
			
			
            String fullPath = GetSaveFileFullPath();
			
			Debug.Log("[Profile:Save] path to save : " + fullPath);
			
			// GetFileStreamWrite deletes any existing file and creates a new one, so the text
			// below replaces the whole save rather than part of it.
			stream = GetFileStreamWrite();
			
			if (stream != null)
			{
				XmlSerializer serializer = new XmlSerializer(typeof(ProfileData));
				MemoryStream memory = new MemoryStream();
				// Serializing into memory first yields the plain XML text that must be encrypted
				// before anything goes to the file.
				serializer.Serialize(memory, _data);
				memory.Seek(0, System.IO.SeekOrigin.Begin);
				StreamReader reader = new StreamReader(memory);
				string text = reader.ReadToEnd();
				string encrypted = Encrypt(text);
				StreamWriter writer = new StreamWriter(stream);
				writer.Write(encrypted);
				writer.Flush();
			}
			else
			{
				Debug.Log("[Profile:Save] Unable to create stream to save file...");
			}
        } 
		catch (Exception e) 
		{
            Debug.LogWarning("[Profile:Save] Error to Write:" + e.Message);
        }
        finally 
		{
            if (stream != null) 
			{
                stream.Close();
            }
        }
	}
	
	
	
	#region Encdode/Decode
	
	/// <summary>
	/// Encrypts UTF-8 text with Rijndael in ECB mode with PKCS7 padding, using a key built from a
	/// fixed string, and returns Base64 so the result can be stored as text. Decrypt must use the
	/// same key and settings, or every existing save fails to load.
	/// </summary>
	public static string Encrypt (string toEncrypt) {
		byte[] key  = System.Text.Encoding.UTF8.GetBytes("PLACEHOLDER_KEY_0123456789ABCDEF");
		byte[] fData = System.Text.Encoding.UTF8.GetBytes(toEncrypt);
	 
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = key;
		rDel.Mode = CipherMode.ECB;
		rDel.Padding = PaddingMode.PKCS7;
	 
		ICryptoTransform cTransform = rDel.CreateEncryptor();
		
		byte[] resultArray = cTransform.TransformFinalBlock(fData, 0, fData.Length);
			
		return Convert.ToBase64String(resultArray, 0, resultArray.Length);
	}
	 
	/// <summary>
	/// Reverses Encrypt: it turns Base64 into bytes, decrypts them, then decodes UTF-8 back to
	/// text.
	/// </summary>
	public static string Decrypt (string toDecrypt) {
		byte[] key  = System.Text.Encoding.UTF8.GetBytes("PLACEHOLDER_KEY_0123456789ABCDEF");
		byte[] fData = System.Convert.FromBase64String(toDecrypt);
	 
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = key;
		rDel.Mode = CipherMode.ECB;
		rDel.Padding = PaddingMode.PKCS7;
	 
		ICryptoTransform cTransform = rDel.CreateDecryptor();
		
		byte[] resultArray = cTransform.TransformFinalBlock(fData, 0, fData.Length);
		
		return System.Text.Encoding.UTF8.GetString(resultArray);
	}
	
	private static string GetSaveFileFullPath() 
	{
		return Application.persistentDataPath + '/' + FileName;
	}

	/// <summary>
	/// Returns null when the file is missing or opening fails; such errors are logged, not thrown.
	/// </summary>
	private static FileStream GetFileStreamRead() 
	{
		FileStream stream = null;
		try 
		{
			FileInfo fileInfo = new FileInfo(GetSaveFileFullPath());
			if (fileInfo.Exists) 
			{
				stream = fileInfo.OpenRead();
			}
		} 
		catch (Exception e) 
		{
			Debug.Log("GetFileStreamRead ERROR: " + e.Message);
		}

		return stream;
	}

	/// <summary>
	/// Returns null if deleting or creating the file fails, which Save reports and treats as
	/// nothing written.
	/// </summary>
	private static FileStream GetFileStreamWrite() 
	{
		FileStream stream = null;
		try 
		{
			FileInfo fileInfo = new FileInfo(GetSaveFileFullPath());
			if(!fileInfo.Exists) {
				stream = fileInfo.Create();
			} else {
				fileInfo.Delete();
				stream = fileInfo.Create();
			}
		} 
		catch (Exception e) 
		{
			Debug.Log("GetFileStreamWrite ERROR: " + e.Message);
		}

		return stream;
	}
	
	#endregion
	
	#endregion
}

/// <summary>
/// XmlSerializer writes these public fields, and on load it starts from these initializers, so a
/// new profile has sound and the tutorial on and no equipped item.
/// </summary>
[System.Serializable]
public class ProfileData
{
	public bool soundOn = true;
	
	public bool runTutorial = true;
	
	public ulong playTime;
	
	public bool alreadyBoughtItem = false;
	
	public int totalDistance;
	public int bestRun;
	public int totalCoins;
	public int tapCoins;
	public int billingCoins;
	public System.Collections.Generic.List<int> missionsData = new System.Collections.Generic.List<int>();
	
	public System.Collections.Generic.List<int> consumableItemsCount = new System.Collections.Generic.List<int>();
	
	public System.Collections.Generic.List<bool> equipmentItemsBought = new System.Collections.Generic.List<bool>();
	
	public int currentEquippedItem = -1;
	
	public bool itemFromFacebook;
	
	public int lastRandomEquipPicked;
	public ulong lastNotifyItemsToBuy;
	
	public string mOwnID;
}
