/*
 * Binds UIGameManager's shared leftBtn and rightBtn to level-specific handlers, chosen in Start by
 * currentLevel 4, 5, 9, 12 or 21. Each handler does nothing while isGameStart is false. Levels 4
 * and 5 can end the game depending on which objects are active. Levels 9, 12 and 21 toggle Image
 * components so that props appear only at certain currentPosition values. Most handlers split
 * their work between a StartDelety(0.2f) callback and code that runs at once on the click.
 */
using UnityEngine;

public class LeftOrRight : BaseProp
{
    /// <summary>
    /// Listeners are added here and are not removed in this class, so two instances in the same
    /// level would each receive every click.
    /// </summary>
    protected override void Start()
    {
        if(Singleton<UIGameManager>.Instance.currentLevel == 4){
            Singleton<UIGameManager>.Instance.leftBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnLeft);
        }
        if(Singleton<UIGameManager>.Instance.currentLevel == 5){
            Singleton<UIGameManager>.Instance.rightBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnRight);
        }
        // Levels 9, 12 and 21 bind one handler to both buttons, so either direction rechecks
        // currentPosition.
        if(Singleton<UIGameManager>.Instance.currentLevel == 9){
            Singleton<UIGameManager>.Instance.leftBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnRightS9);
            Singleton<UIGameManager>.Instance.rightBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnRightS9);
        }
        if(Singleton<UIGameManager>.Instance.currentLevel == 12){
            Singleton<UIGameManager>.Instance.leftBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnRightS10);
            Singleton<UIGameManager>.Instance.rightBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnRightS10);
        }
        if(Singleton<UIGameManager>.Instance.currentLevel == 21){
            Singleton<UIGameManager>.Instance.leftBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnLeftS21);
            Singleton<UIGameManager>.Instance.rightBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnLeftS21);
        }
    }
    void OnLeft(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        // XiaoBaiRun is tested at click time; the 0.2f callback does not recheck it or isGameStart
        // before clearing the flag.
        if(GetObj("XiaoBaiRun").activeSelf){
            StartDelety(0.2f, ()=>{
                Singleton<UIGameManager>.Instance.isGameStart = false;
                CloseObj("XiaoBaiRun");
                OpenObj("XiaoBai2");
                StartDelety(1f, ()=>{
                    CloseObj("XiaoHuang");
                    OpenObj("XiaoHuangCry");
                    GameOver();
                });
            });
        }
    }
    void OnRight(){
        // Unlike OnLeft, the Zhangyu, currentPosition 2 and XiaoHuang conditions are all tested
        // inside the 0.2f callback rather than at click time.
        if(Singleton<UIGameManager>.Instance.isGameStart){
            StartDelety(0.2f, ()=>{
                if(GetObj("Zhangyu").activeSelf && Singleton<UIGameManager>.Instance.currentPosition == 2 && GetObj("XiaoHuang").activeSelf){
                    // Cleared before the animation so that no further click starts a second losing
                    // sequence.
                    Singleton<UIGameManager>.Instance.isGameStart = false;
                    StartDelety(0.5f, ()=>{
                        CloseObj("Zhangyu");
                        OpenObj("Zhangyu2");
                        StartDelety(0.5f, ()=>{
                            CloseObj("Zhangyu2");
                            OpenObj("Zhangyu");
                            CloseObj("XiaoHuang");
                            OpenObj("XiaoHuangZhua");
                            GameOver();
                        });
                    });
                }
            });
        }
    }

    public void OnRightS9(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        StartDelety(0.2f, ()=>{
            // At position 1 the choice depends on Black. If it is active, Hole is shown and
            // TianTianQuan hidden; if not, the reverse. YingGuangJi is hidden either way.
            if(Singleton<UIGameManager>.Instance.currentPosition == 1){
                if(GetObj("Black").activeSelf){
                    GetObj("Hole").GetComponent<UnityEngine.UI.Image>().enabled = true;
                    GetObj("TianTianQuan").GetComponent<UnityEngine.UI.Image>().enabled = false;
                }
                else{
                    GetObj("Hole").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GetObj("TianTianQuan").GetComponent<UnityEngine.UI.Image>().enabled = true;
                }
                CloseImage(GetObj("YingGuangJi"));
            }
        });

        // These branches read currentPosition at click time, while position 1 is read after the
        // delay, so one click can run an immediate branch here and then the delayed one.
        if(Singleton<UIGameManager>.Instance.currentPosition == 2){
            GetObj("Hole").GetComponent<UnityEngine.UI.Image>().enabled = false;
            GetObj("TianTianQuan").GetComponent<UnityEngine.UI.Image>().enabled = false;
            OpenImage(GetObj("YingGuangJi"));
        }

        if(Singleton<UIGameManager>.Instance.currentPosition == 0){
            GetObj("Hole").GetComponent<UnityEngine.UI.Image>().enabled = false;
            GetObj("TianTianQuan").GetComponent<UnityEngine.UI.Image>().enabled = false;
            CloseImage(GetObj("YingGuangJi"));
        }
    }

    public void OnRightS10(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        StartDelety(0.2f, ()=>{
            if(Singleton<UIGameManager>.Instance.currentPosition == 0){
                // Only Light is null-checked; OneL, TwoL, OneBtnL and TwoBtnL are used directly.
                if(GetObj("Light") != null)
                    OpenImage(GetObj("Light"));
                GetObj("OneL").GetComponent<UnityEngine.UI.Image>().enabled = true;
                GetObj("TwoL").GetComponent<UnityEngine.UI.Image>().enabled = true;
                GetObj("OneBtnL").GetComponent<UnityEngine.UI.Image>().enabled = true;
                GetObj("TwoBtnL").GetComponent<UnityEngine.UI.Image>().enabled = true;
            }
        });
        // Any position above 0 hides them at once, so they end up shown only when the delayed
        // check finds position 0.
        if(Singleton<UIGameManager>.Instance.currentPosition > 0){
            if(GetObj("Light") != null)
                CloseImage(GetObj("Light"));
            GetObj("OneL").GetComponent<UnityEngine.UI.Image>().enabled = false;
            GetObj("TwoL").GetComponent<UnityEngine.UI.Image>().enabled = false;
            GetObj("OneBtnL").GetComponent<UnityEngine.UI.Image>().enabled = false;
            GetObj("TwoBtnL").GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
    }

    public void OnLeftS21(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        StartDelety(0.2f, ()=>{
            if(Singleton<UIGameManager>.Instance.currentPosition == 0){
                // Eyes are enabled only at position 0 while Black is active; otherwise they keep
                // their state until a position above 0 disables them.
                if(GetObj("Black").activeSelf){
                    GetObj("Eyes").GetComponent<UnityEngine.UI.Image>().enabled = true;
                }
            }
        });

        if(Singleton<UIGameManager>.Instance.currentPosition > 0){
            GetObj("Eyes").GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
    }
}
