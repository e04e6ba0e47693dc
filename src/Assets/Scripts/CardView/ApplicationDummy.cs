/*
 * Drives one card view for manual testing. Start asks ResourceManager to load the start game data,
 * and when no card view is assigned in the Inspector it builds one from a sample CardParam. The
 * public methods take sliders and dropdowns so UI events can call them, and each forwards a value
 * to the held card view, so a card view must be assigned or created first. CardDBReader pushes
 * database cards through SetCardParam here.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CardView
{
    public class ApplicationDummy : MonoBehaviour
    {
        [SerializeField]
        private Transform parent;

        [SerializeField]
        private CardViewBridge _CardView;

        // Use this for initialization
        void Start()
        {
            // リソースの読み込み
            ResourceManager.Instance.LoadStartGameData();
            
			// Runs after the load above because creating the card reads its prefab from
			// ResourceManager.
			if (!_CardView)
			{
				InstanceButton();
			}
			
        }

        /// <summary>
        /// Passing false skips the drag and button components that setup would add.
        /// </summary>
        public void InstanceButton()
        {
            // 生成
            var cardView = CardViewBridge.Instantiate(false);

            // 親Transform
            cardView.transform.SetParent(parent.transform);

            // ローカル行列の単位化
            cardView.transform.localPosition = Vector3.zero;

            // CardParamの変更
            CardParam cardParam = new CardParam();
            cardParam.setCardType(CardParam.eCardType.kCARD_NONE);
            cardParam.setId(1);
            cardParam.setUseCostTime(20f);
            cardParam.setEffectColor(new ColorRGB(255, 255, 255));
            // The category chosen here decides the frame: attack action makes SetCardParam use the
            // action frame, and cost 20 shows as the digits 2 and 0.
            cardParam.setCategoryType(CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION);
            cardView.SetCardParam(cardParam);

            // Kept so the forwarding methods below have a target.
            _CardView = cardView;
        }

        public void AnimStart()
        {
            _CardView.SetAnim(true);
        }

        public void AnimStop()
        {
            _CardView.SetAnim(false);
        }

        public void Enable()
        {
            _CardView.SetEnable(CardViewBridge.eEnable.Enable);
        }

        public void Disable()
        {
            _CardView.SetEnable(CardViewBridge.eEnable.Disable);
        }

        public void SwipeEnable()
        {
            _CardView.SetSwipe(true);
        }

        public void SwipeDisable()
        {
            _CardView.SetSwipe(false);
        }

        public void SetUseCostTime(Slider slider)
        {
            // The cast truncates, so a slider at 12.9 shows cost 12.
            _CardView.SetUseCostTime((int)slider.value);
        }

        public void HideCostTime()
        {
            _CardView.HideCostTime();
        }

        public void ShowCostTime()
        {
            _CardView.ShowCostTime();
        }

        public void SetAlpha(Slider slider)
        {
            _CardView.SetAlpha(slider.value);
        }

        public void SetCardParam(CardParam cardParam)
        {
            _CardView.SetCardParam(cardParam);
        }

        public void SetCardType(Dropdown dropDown)
        {
            // Dropdown index 0 is passive, 1 is action, and any other index falls to the none
            // type.
            switch (dropDown.value)
            {
                case 0:
                    _CardView.SetCardType(CardParam.eCardType.kCARD_PASSIV);
                    break;
                case 1:
                    _CardView.SetCardType(CardParam.eCardType.kCARD_ACTION);
                    break;
                default:
                    _CardView.SetCardType(CardParam.eCardType.kCARD_NONE);
                    break;
            }
        }

        public void SetCardCategory(Dropdown dropDown)
        {
            // Indices 1 to 4 pick a category; 0 and any other index fall to status up.
            switch (dropDown.value)
            {
                case 1:
                    _CardView.SetCategory(CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION);
                    break;
                case 2:
                    _CardView.SetCategory(CardParam.eCardCategory.kCATEGORY_ATTACK_UP);
                    break;
                case 3:
                    _CardView.SetCategory(CardParam.eCardCategory.kCATEGORY_DEFENSE_UP);
                    break;
                case 4:
                    _CardView.SetCategory(CardParam.eCardCategory.kCATEGORY_SPEED_UP);
                    break;
                default:
                    _CardView.SetCategory(CardParam.eCardCategory.kCATEGORY_STATUS_UP);
                    break;
            }
        }

        public void SetColor(Color color)
        {
            _CardView.SetColor(color);
        }
    }
}
