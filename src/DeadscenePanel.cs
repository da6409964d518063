/*
 * Shows the current dead scene's text and picture, with Main's base interface hidden. Taps are
 * ignored for four seconds. The first later tap starts both fades. Eight seconds after that, the
 * panel destroys itself, restores the interface, plays the close sound and clears ViewingDead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DeadscenePanel : MonoBehaviour
{
    public UILabel DiaryBodyObject;
    public UITexture DeadPic;
    public TweenAlpha FadeOut;
    public TweenAlpha LabelFadeIn;
    
    int state;
    
    bool allowTap;
    // Use this for initialization
    void Start ()
        {
            Main.instance.SetActiveBaseIF(false);
            DiaryBodyObject.text = 
            UserData.instance.NowDeadscene().body.Replace(":","\n");
            // The picture is loaded from Resources by the dead scene's id under Dead/.
            DeadPic.mainTexture=Resources.Load<Texture>("Dead/"+UserData.instance.NowDeadscene().id);
            StartCoroutine(DoAllowTap());
        }
        
    IEnumerator DoAllowTap(){
        yield return new WaitForSeconds(4);
        allowTap=true;
    }

    // Update is called once per frame
    void Update ()
        {
        }
    public void CloseWindow(){
            //クリックしたらなにこれと表示して閉じる
            switch(state){
                case 0:
                if(allowTap){
                    FadeOut.enabled=LabelFadeIn.enabled=true;
                    // Moving to state 1 makes every later tap do nothing, so EndWindow starts only
                    // once.
                    state=1;
                    StartCoroutine(EndWindow());
                }
                break;
                case 1:
                break;
            }
        }

        private IEnumerator EndWindow(){
            yield return new WaitForSeconds(8.0f);
            Destroy (gameObject);
            Main.instance.SetActiveBaseIF(true);
            Main.instance.PlayCloseSound();
            Main.instance.ViewingDead=false;
        }


}
