/*
 * Holds references to a card's reward image, its reward count text and a second image, and names
 * its component; Clear drops those references, and the element binds nothing itself.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example {
    public class UiItemCard : UIElement {
        [SerializeField]
        public Image TranReward;
        [SerializeField]
        public Text TxtRewardNum;
        [SerializeField]
        public Image TranBoob;

        private void Awake() {

        }


        protected override void OnBeforeDestroy() {
        }


        public void Clear() {
            TranReward = null;
            TxtRewardNum = null;
            TranBoob = null;
        }

        public override string ComponentName {
            get {
                return "UiItemCard";
            }
        }
    }
}
