using System;
using UnityEngine;

/// <summary>
/// Asks the store to restore earlier purchases, adds each restored PDLC's items to the params
/// and hands the number restored to the callback. With the network down, or when the store
/// fails, the callback gets 0.
/// </summary>
public class IABRestoreProcess : MonoBehaviour
{
	private Action<int> mEndCallback = null;

	public void StartRestore(Action<int> inEndCallback)
	{
		if( !InAppPurchasesControl.IsCheckEnableNetwork() )
		{
			inEndCallback(0);
			return;
		}
		mEndCallback = inEndCallback;
		InAppPurchasesControl.RestoreStart();
	}

	void Update()
	{
		if( mEndCallback == null )
		{
			return;
		}

		int count = 0;
		switch( InAppPurchasesControl.GetTransactionState() )
		{
		case InAppPurchasesControl.eTransactionState.Restored:
			// Bit n of the flag marks PDLC ID n.
			int flag = InAppPurchasesControl.GetRestoredPDLCFlag();
			for( int index = 0; index < (int)UIPDLCLayout.ePDLCID.MAX; index++ )
			{
				if( (flag & (1 << index)) != 0 )
				{
					ParameterUtility.AddPDLCItem( index );
					count++;
				}
			}
			break;
		case InAppPurchasesControl.eTransactionState.Failed:
			break;
		default:
			return;
		}

		InAppPurchasesControl.ResetTransaction();
		Action<int> callback = mEndCallback;
		mEndCallback = null;
		callback(count);
	}
}
