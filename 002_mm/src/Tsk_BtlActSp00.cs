/*
 * Holds a class with only an empty constructor and no state.
 */
using UnityEngine;

public class Tsk_BtlActSp00  {



	public Tsk_BtlActSp00 () {
	}
	


}
