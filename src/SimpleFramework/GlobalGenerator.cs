/*
 * Shows the splash screen at startup. When the splash finishes, it creates the GameManager object
 * and calls AppFacade.Instance.StartUp. It also forwards loading-bar calls to SliderControl.
 */
using UnityEngine;
using UnityEngine.UI;


namespace SimpleFramework
{
    /// <summary>
    /// 全局生成器，负责生成各种管理器
    /// </summary>
    public class GlobalGenerator : MonoBehaviour
    {
        public SliderControl sc;

        public SplashCtrl sp;
        void Awake()
        {
            sp.Show(new FinishHandler(this.InitGameMangager));
            
        }

        public void InitGameMangager() {
            string name = "GameManager";
            // The lookup by name means a second call does not start the facade again while the
            // object exists.
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                go = new GameObject(name);
                go.name = name;
                AppFacade.Instance.StartUp();
            }
        }

        public void SetSlider(float val, float useTime = 1, bool reset = false)
        {
            sc.SetSlider(val, useTime, reset);
        }

        public void DisibleSlider()
        {
            sc.DisibleSlider();
        }
    }
}
