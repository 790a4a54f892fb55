/*
 * Sets up the random-equip opening in some runs. On Start, if RandomEquip allows it and a 30% roll
 * passes, the objects under objectsParent and the pre-platform are enabled. The character is then
 * moved to initCharPosition, and the camera and distance origin are reset. TutorialManager calls
 * ChangeState(false, false) to hide these objects.
 */
using UnityEngine;

public class RandomEquipInit : MonoBehaviour
{
        private static RandomEquipInit instance;
        public Transform initCharPosition;
        public Transform objectsParent;
    
        public static RandomEquipInit Instance
        {
            get
            {
                if (!instance)
                {
                    instance = (RandomEquipInit)FindObjectOfType(typeof(RandomEquipInit));
                }
                return instance;
            }
        }
        
        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            if (!UseRandomEquipInit()) return;
            ChangeState(true, true);
            // The camera fix and distance reset are made after the character is moved.
            Character.Instance.myTransform.position = initCharPosition.position;
            CameraRunning.Instance.FixCamera();
            DistanceManager.Instance.NewInitPosition();
		}

        public void ChangeState(bool enable, bool changePrePlatform)
        {
            ChangeObjectState(enable);
            // With changePrePlatform the pre-platform takes the same state as the objects. Passing
            // false leaves it as it was.
            if (changePrePlatform)
            {
                PlatformController.Instance.ChangeStatePrePlatform(enable);
            }
        }

        private void ChangeObjectState(bool newState)
        {
            for (int i = 0; i < objectsParent.childCount; i++)
            {
                // Each direct child is switched with all of its descendants; objectsParent itself
                // is left alone.
                objectsParent.GetChild(i).gameObject.SetActiveRecursively(newState);
            }
        }

        private bool UseRandomEquipInit()
        {
            // Random.Range with ints excludes the upper bound, so 0 to 99 comes out, and 30 of
            // those 100 values pass: a 30% chance.
            int randomChance = Random.Range(0, 100);
            return RandomEquip.UseRandomEquipInGame() && randomChance < 30;
        }
}
