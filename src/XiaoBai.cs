/*
 * Holds the XiaoBai character's reactions: PlayAction routes ids to handlers, and the public
 * Action methods are level-specific tap handlers. Most losing paths hide XiaoHuang, fade in a
 * XiaoHuangBack variant, show XiaoBaiTakeDao, play JiCanJiao and call GameOver. ShowWoGua,
 * ShowDanGong and the Black branch of ShowTianTianQuan2 instead leave or set isGameStart true, so
 * play goes on. ShowDingWei branches on the object's name, so the same class serves both XiaoBai
 * and XiaoBaiErJi.
 */
using UnityEngine;

public class XiaoBai : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        // Ids 108 and 107 map to ShowZhen and ShowShuZhi, which differ only in the prop they open
        // (Zhen2 or ShuZhi2) before the same ending.
        ConstainIdOver(108, ShowZhen);
        ConstainIdOver(107, ShowShuZhi);
        ConstainIdOnce(111, ShowTianTianQuan);
        ConstainIdOnce(112, ShowTianTianQuan2);
        // Ids 113, 150 and 156 go through ConstainIdOver, while 111, 112, 160 and 161 go through
        // ConstainIdOnce.
        ConstainIdOver(113, ShowYingGuang);
        ConstainIdOver(150, ShowWoGua);
        ConstainIdOver(156, ShowDanGong);
        ConstainIdOnce(160, ShowDingWei);
        // Id 161 replaces this object with XiaoBaiErJi, which ShowDingWei then treats differently
        // by name.
        ConstainIdOnce(161, ()=>{
            OpenObj("XiaoBaiErJi");
            gameObject.SetActive(false);
        });
    }
    public void Action(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        // Cleared before the fade so that further taps and gated handlers return early for the
        // rest of the sequence.
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("YinYing1");
        CloseObj("XiaoHuang");
        FadeOpen("YinYing6");
        FadeOpen("XiaoHuangBack3", ()=>{
            StartDelety(0.2f, ()=>{
                // Only the Image is disabled, so the object stays active while XiaoBaiTakeDao is
                // shown in its place.
                GetComponent<UnityEngine.UI.Image>().enabled = false;
                OpenObj("XiaoBaiTakeDao");
                StartDelety(0.2f, ()=>{
                    CloseObj("YinYing6");
                    CloseObj("XiaoHuangBack3");
                    // SoundManager can be absent, so the effect is skipped rather than
                    // dereferencing null.
                    if(Singleton<SoundManager>.Instance != null)
                        Singleton<SoundManager>.Instance.PlayEffect(SoundType.JiCanJiao);

                    OpenObj("YinYing7");
                    OpenObj("XiaoHuangCry2");
                    GameOver("飘香四溢");
                });
            });
        });
    }

    /// <summary>
    /// ShowZhen does not clear isGameStart itself, unlike the tap handlers.
    /// </summary>
    public void ShowZhen(){
        CloseObj("XiaoHuang");
        OpenObj("Zhen2");
        FadeOpen(GetObj("XiaoHuangBack3"), ()=>{
            StartDelety(1f, ()=>{
                CloseImage(gameObject);
                OpenObj("XiaoBaiTakeDao");
                CloseObj("XiaoHuangBack3");
                if(Singleton<SoundManager>.Instance != null)
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.JiCanJiao);
                OpenObj("XiaoHuangCry");
                GameOver("飘香四溢");
            });
        });
    }

    public void ShowShuZhi(){
        CloseObj("XiaoHuang");
        OpenObj("ShuZhi2");
        FadeOpen(GetObj("XiaoHuangBack3"), ()=>{
            StartDelety(1f, ()=>{
                CloseImage(gameObject);
                OpenObj("XiaoBaiTakeDao");
                CloseObj("XiaoHuangBack3");
                if(Singleton<SoundManager>.Instance != null)
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.JiCanJiao);
                OpenObj("XiaoHuangCry");
                GameOver("飘香四溢");
            });
        });
    }

    /// <summary>
    /// ActionS7 repeats the ShowZhen ending without the extra prop, with one 1f wait before this
    /// image is closed.
    /// </summary>
    public void ActionS7(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        FadeOpen(GetObj("XiaoHuangBack3"), ()=>{
            StartDelety(1f, ()=>{
                CloseImage(gameObject);
                OpenObj("XiaoBaiTakeDao");
                CloseObj("XiaoHuangBack3");
                if(Singleton<SoundManager>.Instance != null)
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.JiCanJiao);
                OpenObj("XiaoHuangCry");
                GameOver("飘香四溢");
            });
        });
    }

    /// <summary>
    /// ActionS8 splits the wait into two 0.5f steps, so XiaoBaiTakeDao appears before
    /// XiaoHuangBack3 is closed rather than at the same moment.
    /// </summary>
    public void ActionS8(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        FadeOpen(GetObj("XiaoHuangBack3"), ()=>{
            StartDelety(0.5f, ()=>{
                GetComponent<UnityEngine.UI.Image>().enabled = false;
                OpenObj("XiaoBaiTakeDao");
                StartDelety(0.5f, ()=>{
                    CloseObj("XiaoHuangBack3");
                    if(Singleton<SoundManager>.Instance != null)
                        Singleton<SoundManager>.Instance.PlayEffect(SoundType.JiCanJiao);
                    OpenObj("XiaoHuangCry");
                    GameOver("飘香四溢");
                });
            });
        });
    }

    public void ActionS9(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        // TianTianQuan3, which ShowTianTianQuan's losing path opens, is hidden before the fade.
        CloseObj("TianTianQuan3");
        FadeOpen(GetObj("XiaoHuangBack5"), ()=>{
            // Unlike the S7 and S8 paths, XiaoBaiTakeDao appears as soon as the fade callback
            // runs, and the wait comes only before GameOver.
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            OpenObj("XiaoBaiTakeDao");
            StartDelety(1f, ()=>{
                CloseObj("XiaoHuangBack5");
                if(Singleton<SoundManager>.Instance != null)
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.JiCanJiao);
                OpenObj("XiaoHuangCry");
                GameOver("飘香四溢");
            });
        });
    }

    public void ShowTianTianQuan(){
        // With Black active, the id only reveals TianTianQuan2 and leaves isGameStart untouched;
        // otherwise the losing sequence runs.
        if(GetObj("Black").activeSelf){
            OpenObj("TianTianQuan2");
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        OpenObj("TianTianQuan3");
        // The losing path disables the Image as soon as the XiaoHuangBack5 fade callback runs,
        // then waits 1f before calling GameOver with no text argument.
        FadeOpen(GetObj("XiaoHuangBack5"), ()=>{
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            OpenObj("XiaoBaiTakeDao");
            StartDelety(1f, ()=>{
                CloseObj("XiaoHuangBack5");
                if(Singleton<SoundManager>.Instance != null)
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.JiCanJiao);
                OpenObj("XiaoHuangCry2");
                GameOver();
            });
        });
    }

    public void ShowTianTianQuan2(){
        if(GetObj("Black").activeSelf){
            // The Black branch locks input while XiaoBaiXI shows for the StartDelety(2) wait,
            // reveals Hole and Key, then sets isGameStart true again. TianTianQuan is activated
            // with its Image off, and OnRightS9 in LeftOrRight toggles it by position.
            Singleton<UIGameManager>.Instance.isGameStart = false;
            OpenObj("Hole");
            OpenObj("TianTianQuan");
            GetObj("TianTianQuan").GetComponent<UnityEngine.UI.Image>().enabled = false;
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            OpenObj("XiaoBaiXI");
            OpenObj("Key");
            StartDelety(2, ()=>{
                CloseObj("XiaoBaiXI");
                Singleton<UIGameManager>.Instance.isGameStart = true;
            });
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        // The non-Black path uses XiaoHuangBack6 and ends on XiaoHuangCry3, a different pair from
        // ShowTianTianQuan.
        FadeOpen(GetObj("XiaoHuangBack6"), ()=>{
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            OpenObj("XiaoBaiTakeDao");
            StartDelety(1f, ()=>{
                CloseObj("XiaoHuangBack6");
                if(Singleton<SoundManager>.Instance != null)
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.JiCanJiao);
                OpenObj("XiaoHuangCry3");
                GameOver();
            });
        });
    }

    /// <summary>
    /// ShowYingGuang neither checks nor clears isGameStart before its losing sequence.
    /// </summary>
    void ShowYingGuang(){
        CloseObj("XiaoHuang");
        FadeOpen(GetObj("XiaoHuangBack7"), ()=>{
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            OpenObj("XiaoBaiTakeDao");
            StartDelety(1f, ()=>{
                CloseObj("XiaoHuangBack7");
                if(Singleton<SoundManager>.Instance != null)
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.JiCanJiao);
                OpenObj("XiaoHuangCry4");
                GameOver();
            });
        });
    }

    public void ActionS21(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        // Enabling the Animator starts its animation, and the 1.5f wait lets it play before
        // XiaoHuang is replaced.
        GetComponent<Animator>().enabled = true;
        StartDelety(1.5f, ()=>{
            CloseObj("XiaoHuang");
            FadeOpen(GetObj("XiaoHuangBack3"), ()=>{
                StartDelety(0.5f, ()=>{
                    FadeClose(GetObj("XiaoHuangBack3"), ()=>{
                        // GameCompelete is called only after FadeClose on XiaoHuangBack3 finishes,
                        // which makes this a winning path rather than a GameOver.
                        GameCompelete();
                    }, isHide:true);
                });
            });
        });
    }

    public void ActionS21_2(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        // Unlike ActionS21, isGameStart stays true here, and the delayed callback only reactivates
        // this object, so the animation runs without ending the level.
        GetComponent<Animator>().enabled = true;
        StartDelety(1.5f, ()=>{
            gameObject.SetActive(true);
        });
    }

    void ShowWoGua(){
        // Sets isGameStart true rather than clearing it, so input is open once WuGuaTiao appears.
        GetComponent<UnityEngine.UI.Image>().enabled = false;
        OpenObj("WuGuaTiao");
        Singleton<UIGameManager>.Instance.isGameStart = true;
    }

    void ShowDanGong(){
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangTakeDan2");
        OpenObj("Stone3");
        // After 0.6f, XiaoBai is replaced by XiaoBaiDown and ShaChui, XiaoHuang returns and input
        // reopens; Stone3 stays another 0.9f before closing.
        StartDelety(0.6f, () => {
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            OpenObj("XiaoBaiDown");
            OpenObj("ShaChui");
            Singleton<UIGameManager>.Instance.isGameStart = true;
            CloseObj("XiaoHuangTakeDan2");
            OpenObj("XiaoHuang");
            StartDelety(0.9f, () => {
                CloseObj("Stone3");
            });
        });
    }

    void ShowDingWei(){
        // Branches on the GameObject name. XiaoBai loses via XiaoHuangBack5, XiaoBaiErJi swaps to
        // XiaoBaiErJiDingWei, and any other name does nothing.
        if(gameObject.name.Equals("XiaoBai")){
            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("XiaoHuang");
            FadeOpen(GetObj("XiaoHuangBack5"), ()=>{
                StartDelety(1f, ()=>{
                    GetComponent<UnityEngine.UI.Image>().enabled = false;
                    OpenObj("XiaoBaiTakeDao");
                    CloseObj("XiaoHuangBack5");
                    if(Singleton<SoundManager>.Instance != null)
                        Singleton<SoundManager>.Instance.PlayEffect(SoundType.JiCanJiao);
                    OpenObj("XiaoHuangCry2");
                    GameOver("飘香四溢");
                });
            });
        }
        else if(gameObject.name.Equals("XiaoBaiErJi")){
            // XiaoBaiErJi leaves isGameStart unchanged and swaps itself for XiaoBaiErJiDingWei.
            OpenObj("XiaoBaiErJiDingWei");
            CloseObj("XiaoBaiErJi");
        }
    }

    public void ActionS19(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        // XiaoHuang2 is checked first and returns, so if both are active only the XiaoHuangBack3
        // path runs.
        if(GetObj("XiaoHuang2").activeSelf){
            CloseObj("XiaoHuang2");
            FadeOpen(GetObj("XiaoHuangBack3"), ()=>{
                StartDelety(1f, ()=>{
                    GetComponent<UnityEngine.UI.Image>().enabled = false;
                    OpenObj("XiaoBaiTakeDao");
                    CloseObj("XiaoHuangBack3");
                    if(Singleton<SoundManager>.Instance != null)
                        Singleton<SoundManager>.Instance.PlayEffect(SoundType.JiCanJiao);
                    OpenObj("XiaoHuangCry");
                    GameOver("飘香四溢");
                });
            });
            return;
        }
        if(GetObj("XiaoHuang").activeSelf){
            CloseObj("XiaoHuang");
            FadeOpen(GetObj("XiaoHuangBack4"), ()=>{
                StartDelety(1f, ()=>{
                    GetComponent<UnityEngine.UI.Image>().enabled = false;
                    OpenObj("XiaoBaiTakeDao");
                    CloseObj("XiaoHuangBack4");
                    if(Singleton<SoundManager>.Instance != null)
                        Singleton<SoundManager>.Instance.PlayEffect(SoundType.JiCanJiao);
                    OpenObj("XiaoHuangCry");
                    GameOver("飘香四溢");
                });
            });
            return;
        }
    }

    public void ActionS18(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        // ActionS18 uses XiaoHuangBack6 and XiaoHuangCry5 with the same single 1f step as
        // ActionS19.
        CloseObj("XiaoHuang");
        FadeOpen(GetObj("XiaoHuangBack6"), ()=>{
            StartDelety(1f, ()=>{
                GetComponent<UnityEngine.UI.Image>().enabled = false;
                OpenObj("XiaoBaiTakeDao");
                CloseObj("XiaoHuangBack6");
                if(Singleton<SoundManager>.Instance != null)
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.JiCanJiao);
                OpenObj("XiaoHuangCry5");
                GameOver("飘香四溢");
            });
        });
    }
}
