/*
 * Registers ShowChui for interaction id 114, and ShowChui branches on this GameObject's name. An
 * object named BadGui11 plays a chained sequence that ends in GameOver. An object named BadGui22
 * plays a shorter sequence and then turns input back on.
 */
using UnityEngine;

public class BadGui : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();


        ConstainIdRepeat(114, ShowChui);
    }

    public void ShowChui()
    {
        if (gameObject.name.Equals("BadGui11"))
        {
            TakeAway();
            // isGameStart is cleared before the sequence starts, because every gated tap handler
            // in Door and Yan returns early while it is false; that keeps taps from interrupting
            // the animation.
            UIGameManager.Instance.isGameStart = false;

            CloseObj("XiaoHuang");
            FadeOpen(GetObj("XiaoHuangChui1"));
            StartDelety(1, () => {

                CloseObj("XiaoHuangChui1");
                OpenObj("XiaoHuangCry");
                OpenObj("BadGui12");
                StartDelety(0.5f, () => {
                    CloseObj("BadGui12");
                    OpenObj("BadGui1");

                    StartDelety(0.5f, () => {
                        OpenObj("Boom");
                        GameOver("煤气爆炸");
                    });
                });
            });
            
        }
        else if (gameObject.name.Equals("BadGui22"))
        {
            TakeAway();
            UIGameManager.Instance.isGameStart = false;
            CloseObj("XiaoHuang");
            // The follow-up steps run only after the fade finishes, because they are passed as
            // FadeOpen's callback.
            FadeOpen(GetObj("XiaoHuangChui2"), ()=> {

                CloseObj("XiaoHuangChui2");
                CloseImageRaycast(gameObject);
                OpenObj("BadGui2");
                OpenObj("Si");
                OpenObj("XiaoHuang");
                // This branch does not end the level, so the flag is set back to true to restore
                // input.
                UIGameManager.Instance.isGameStart = true;
            });
        }
    }
}
