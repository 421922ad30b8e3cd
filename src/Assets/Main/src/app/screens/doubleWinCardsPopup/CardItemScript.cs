/*
 * Shows one playing card sprite chosen by a type code and can make it blink by toggling a
 * grayscale material. SetItemType stores the code and swaps the Image sprite, and SetAlpha changes
 * only transparency. Update flips the grey level every 0.2 seconds while _isBlinking is set;
 * ClearBlinking stops that and restores full colour.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.doubleWinCardsPopup
{
    public class CardItemScript : MonoBehaviour
    {
        public Sprite CardBackSprite;
        public Sprite CardBlack1Sprite;
        public Sprite CardBlack2Sprite;
        public Sprite CardRed1Sprite;
        public Sprite CardRed2Sprite;

        public const int BACK = 0;
        public const int RED1 = 1;
        public const int RED2 = 2;
        public const int BLACK1 = 3;
        public const int BLACK2 = 4;

        public int _cardType;

        public bool _isBlinking;
        private bool blinkState;
        private float blinkTimer;
        public DynamicMaterial GrayScale;

        public void SetItemType(int itemType)
        {
            _cardType = itemType;
            // Unknown codes keep the current sprite, though _cardType still stores them.
            switch (itemType)
            {
                case RED1:
                    GetComponent<Image>().sprite = CardRed1Sprite;
                    break;
                case RED2:
                    GetComponent<Image>().sprite = CardRed2Sprite;
                    break;
                case BLACK1:
                    GetComponent<Image>().sprite = CardBlack1Sprite;
                    break;
                case BLACK2:
                    GetComponent<Image>().sprite = CardBlack2Sprite;
                    break;
                case BACK:
                    GetComponent<Image>().sprite = CardBackSprite;
                    break;
            }
        }

       

        public void SetAlpha(float alpha)
        {
            // Color is a struct, so it is copied, changed and assigned back.
            var col = GetComponent<Image>().color;
            col.a = alpha;
            GetComponent<Image>().color = col;
        }

        public void ClearBlinking()
        {
            // blinkTimer and blinkState keep their values, so a later blink resumes from the last
            // phase.
            _isBlinking = false;
            GrayScale.SetGrey(0f);
        }

        void Update()
        {
            if (_isBlinking)
            {
                // Counts down by frame time; at zero or less it resets to 0.2 seconds and
                // alternates grey between 1 and 0.
                if (blinkTimer > 0)
                {
                    blinkTimer -= Time.deltaTime;
                }
                else
                {
                    blinkTimer = 0.2f;
                    if (blinkState)
                    {
                        GrayScale.SetGrey(1f);
                    }
                    else
                    {
                        GrayScale.SetGrey(0f);
                    }

                    blinkState = !blinkState;
                }
            }
        }
    }
}
