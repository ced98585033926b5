/*
 * Holds a list of delayed sound-effect requests and plays each one through SoundManager once its
 * wait time has run out. upDate must be called every frame: it subtracts the frame time from each
 * entry's wait, plays the entries that are due (as 3D sounds when a position was given), and
 * removes them from the list.
 */
using UnityEngine;

public class CardGameWaitSE{


    /// <summary>
    /// One pending request; the constructor that takes a position is the one that marks it as 3D.
    /// </summary>
    public struct OneSE{
        public float WaitTime;
        public SoundManager.eSELabel label;
        public Vector3 GlobalPosition;
        public bool is3D;
        public bool isPlay;

        public OneSE(SoundManager.eSELabel inLabel,float inWaitTime){
            label = inLabel;
            WaitTime = inWaitTime;
            isPlay = false;
            is3D=false;
            GlobalPosition = Vector3.zero;
        }

        public OneSE(SoundManager.eSELabel inLabel,float inWaitTime,Vector3 unityPosition){
            label = inLabel;
            WaitTime = inWaitTime;

            isPlay = false;
            GlobalPosition = unityPosition;
            is3D = true;
        }
    }


    private System.Collections.Generic.List<OneSE> seList;

    public CardGameWaitSE(){
        seList = new System.Collections.Generic.List<OneSE>();
    }

    public void CallSE(SoundManager.eSELabel inLabel,float inWaitTime){
        OneSE se = new OneSE(inLabel,inWaitTime);
        seList.Add(se);
    }

    public void CallSE(SoundManager.eSELabel inLabel,float inWaitTime,Vector3 pos){
        OneSE se = new OneSE(inLabel,inWaitTime,pos);
        seList.Add(se);
    }

    /// <summary>
    /// With a wait of zero, the sound plays on the next upDate call.
    /// </summary>
    public void CallSE(SoundManager.eSELabel inLabel){
        OneSE se = new OneSE(inLabel,0f);
        seList.Add(se);
    }
    public void CallSE(SoundManager.eSELabel inLabel,Vector3 pos){
        OneSE se = new OneSE(inLabel,0f,pos);
        seList.Add(se);
    }

    public void upDate(){
        if(seList.Count != 0){
            for(int i=0;i<seList.Count;i++){
                OneSE se = seList[i];
                // OneSE is a struct, so the changed copy has to be written back into the list or
                // the countdown would be lost.
                se.WaitTime -= Time.deltaTime;
                seList[i] = se;
                if(se.WaitTime <= 0 && !se.isPlay){
                    if(se.is3D){
                        SoundManager.PlaySE3D(se.label,se.GlobalPosition);
                    }else{
                        SoundManager.PlaySE(se.label);
                    }

                    // Stepping i back after the removal keeps the entry that slides into this
                    // index from being skipped.
                    seList.RemoveAt(i);
                    i--;
                }

            }
        }
    }
}
