/*
 * Lists one NPC setup function per chapter, in the same 22-entry E1–E7, R1–R7, B1–B8 order as
 * ChapterList's tables, so a chapter position also picks its NPC data here. Each function returns
 * an array of FieldHuman.HUMAN_DATA and takes an int by reference that it can read and change.
 */
using UnityEngine;

public class ChapterNpcFile 
{
	//Initialize/////////////////////////////////////////////////
	public delegate FieldHuman.HUMAN_DATA[]	CHAPTER_MOVE( ref int ioSize );
	
	public static readonly CHAPTER_MOVE[] ChapterInitNpcProcTbl = 
	{
		InitNpcDataE1.chapterE1_InitNpc,
		InitNpcDataE2.chapterE2_InitNpc,
		InitNpcDataE3.chapterE3_InitNpc,
		InitNpcDataE4.chapterE4_InitNpc,
		InitNpcDataE5.chapterE5_InitNpc,
		InitNpcDataE6.chapterE6_InitNpc,
		InitNpcDataE7.chapterE7_InitNpc,
        InitNpcDataR1.chapterR1_InitNpc,
        InitNpcDataR2.chapterR2_InitNpc,
        InitNpcDataR3.chapterR3_InitNpc,
        InitNpcDataR4.chapterR4_InitNpc,
        InitNpcDataR5.chapterR5_InitNpc,
        InitNpcDataR6.chapterR6_InitNpc,
        InitNpcDataR7.chapterR7_InitNpc,
        InitNpcDataB1.chapterB1_InitNpc,
        InitNpcDataB2.chapterB2_InitNpc,
        InitNpcDataB3.chapterB3_InitNpc,
        InitNpcDataB4.chapterB4_InitNpc,
        InitNpcDataB5.chapterB5_InitNpc,
        InitNpcDataB6.chapterB6_InitNpc,
        InitNpcDataB7.chapterB7_InitNpc,
        InitNpcDataB8.chapterB8_InitNpc
    };
}
