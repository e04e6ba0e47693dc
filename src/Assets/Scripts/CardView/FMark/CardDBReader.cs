/*
 * Fills a card view with cards from CardDatabase and steps through them. Start dims and locks the
 * panel, keeps adding a CardDatabase until it reports at least one card, shows the first card,
 * then unlocks. GetNext and GetPrevious move a wrapping index and send each card through
 * ApplicationDummy, also writing its id and names to the text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace CardView
{
    public class CardDBReader : MonoBehaviour
    {
        [SerializeField]
        private ApplicationDummy app;

        [SerializeField]
        private CanvasGroup canvasGroup;

        [SerializeField]
        private Text text;

        private const float RETRY_WAIT_TIME = 1f;

        /// <summary>
        /// Highest valid index, where -1 means nothing loaded; it is static, so once a load
        /// succeeds later readers skip the retry loop.
        /// </summary>
        private static int max = -1;
        private int currentIndex = -1;

        private IEnumerator Start()
        {
            canvasGroup.alpha = 0.5f;
            canvasGroup.interactable = false;
            text.text = "Loading.";

            yield return new WaitForSeconds(RETRY_WAIT_TIME);
            while (max < 0)
            {
                var cardDatabase = gameObject.AddComponent<CardDatabase>();
                // Waits a frame so the added component gets a chance to start up before the count
                // is read.
                yield return null;                
                max = CardDatabase.Instance.getCardCount() - 1;
                
                if (max < 0)
                {
                    DestroyImmediate(cardDatabase);
                    Debug.LogWarning(string.Format("カードパラムのデータの読み込み失敗。{0}秒後にリトライします。", RETRY_WAIT_TIME));
                    yield return new WaitForSeconds(RETRY_WAIT_TIME);
                }
            }
            GetNext();

            yield return null;
            canvasGroup.alpha = 1f;
            canvasGroup.interactable = true;
        }

        public void GetNext()
        {
            currentIndex = formatIndex(currentIndex + 1);

            SetCardParamByIndex(currentIndex);
        }

        public void GetPrevious()
        {
            currentIndex = formatIndex(currentIndex - 1);

            SetCardParamByIndex(currentIndex);
        }

        private void SetCardParamByIndex(int id)
        {
            var cardParam = CardDatabase.Instance.getCard(currentIndex);

            // ApplicationDummyを介すること
            app.SetCardParam(cardParam);
            PreviewParam(cardParam);
        }

        private void PreviewParam(CardParam cardParam)
        {
            text.text = string.Format("id:{0}\r\nname:{1}\r\ntexture:{2}",
                                      cardParam.getId(),
                                      cardParam.getNameCard(),
                                      cardParam.getNameImage()
            );
        }

        /// <summary>
        /// Wraps the index: with max 9, -1 becomes 9 and 10 becomes 0, so currentIndex starting at
        /// -1 makes the first GetNext show card 0.
        /// </summary>
        private static int formatIndex(int value)
        {
            if (value < 0)
            {
                value = max;
            }
            else if (value > max)
            {
                value = 0;
            }
            return value;
        }
    }
}
