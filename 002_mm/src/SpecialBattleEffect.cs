/*
 * Chooses and drives one effect updater for a special battle, based on partner type and partner
 * level. The constructor fixes the type, and setupSPBEffect picks the updater. IsReady and Update
 * call the updater without a null check, so setupSPBEffect must run first. Destroy skips a missing
 * updater.
 */
using UnityEngine;


public class SpecialBattleEffect
{
	SpecialBattleManager.ePartnerType mPartnerType;
	int mPartnerLevel = 2;
	Updater mUpdater;

	public SpecialBattleEffect(SpecialBattleManager.ePartnerType inPartnerType)
	{
		mPartnerType = inPartnerType;
	}

	public void setupSPBEffect(int inPartnerLevel)
	{
		mPartnerLevel = inPartnerLevel;

		switch (mPartnerType)
		{
			case SpecialBattleManager.ePartnerType.SHIKI :
				// Levels outside 1 to 3 create nothing, so mUpdater stays null or keeps whatever
				// updater an earlier setup call assigned.
				switch(mPartnerLevel)
				{
				case 1: mUpdater = new ShikiLevel1(); break;
				case 2: mUpdater = new ShikiLevel2(); break;
				case 3: mUpdater = new ShikiLevel3(); break;
				}
				break;
				
			case SpecialBattleManager.ePartnerType.JOSHUA :
				switch(mPartnerLevel)
				{
				case 1: mUpdater = new JoshuaLevel1(); break;
				case 2: mUpdater = new JoshuaLevel2(); break;
				case 3: mUpdater = new JoshuaLevel3(); break;
				}
				break;

			case SpecialBattleManager.ePartnerType.BEAT:
				switch(mPartnerLevel)
				{
				case 1: mUpdater = new BeatLevel1(); break;
				case 2: mUpdater = new BeatLevel2(); break;
				case 3: mUpdater = new BeatLevel3(); break;
				}
				break;

			case SpecialBattleManager.ePartnerType.YASHIRO:
				// This partner type ignores the level and always gets the same updater.
				mUpdater = new ShinigamiLevel();
				break;
		}

	}

	public bool IsReady()
	{
		return mUpdater.IsReady();
	}


	public bool Update ()
	{
	 	return mUpdater.UpDate();
	}


	public void Destroy()
	{
		if(mUpdater != null)
		{
			mUpdater.Destroy();
		}
	}

}
