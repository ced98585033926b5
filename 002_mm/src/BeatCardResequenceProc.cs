/*
 * Defines the ReseqType options PROT and SIMPLE and a BeatCardResequence method that takes one.
 */
using UnityEngine;

public class BeatCardResequenceProc
{
    public enum ReseqType
    {
        PROT,
        SIMPLE
    }
    private BeatCard[] mEnemyCardsl;
    public BeatCardResequenceProc()
    {
        
    }


    public void BeatCardResequence(ReseqType inType)
    {
    }
}
