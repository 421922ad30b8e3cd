/*
 * Shows a basket's credit value and animates fruit into it. Init sets the value and hides every
 * fruit image and the Ramcek image. Each later AddFruit reveals the next fruit image in list
 * order. FruitCount is the cursor the two methods share, and Init resets it to zero.
 */
using Assets.External_Assets.Utils;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.miniGames.kosiky
{
    public class FruitContainerScript : MonoBehaviour
    {
        public List<GameObject> FruitImages;
        /// <summary>
        /// Index of the next fruit to show, which equals the number of fruit shown since the last
        /// Init.
        /// </summary>
        private int FruitCount;
        public Text WinCreditsText;
        public int WinCredits;
        public Image Ramcek;

        public void Init(int winCredits)
        {
            WinCredits = winCredits;
            // For example, 1500 shows as "$1,500".
            WinCreditsText.text = string.Format("${0:#,##0}", (winCredits));

            FruitCount = 0;
            foreach (GameObject go in FruitImages)
            {
                go.SetActive(false);
            }
            Ramcek.gameObject.SetActive(false);
        }

        public void AddFruit(Vector3 fromPosition)
        {
            // Calls beyond the list length are ignored, so the basket holds at most
            // FruitImages.Count fruit.
            if (FruitCount >= FruitImages.Count)
            {
                return;
            }

            FruitImages[FruitCount].SetActive(true);
            FruitImages[FruitCount].transform.position = fromPosition;
            FruitImages[FruitCount].transform.localScale = Vector3.one;

            // Alpha drops to 0 at once and fades in from 0.1 s to 0.5 s. From 0.6 s the fruit
            // moves to its parent's position and shrinks to half size over 1 s.
            Sequence seq = DOTween.Sequence();
            seq.Insert(0.0f, FruitImages[FruitCount].GetComponent<Image>().DOFade(0, 0.01f));
            seq.Insert(0.1f, FruitImages[FruitCount].GetComponent<Image>().DOFade(1, 0.4f));
            seq.Insert(0.6f, FruitImages[FruitCount].transform.DOMove(FruitImages[FruitCount].transform.parent.position, 1.0f));
            seq.Insert(0.6f, FruitImages[FruitCount].transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 1.0f));
            // Incremented only after the sequence is built, because every tween above uses the
            // current index.
            FruitCount++;
        }
    }
}
