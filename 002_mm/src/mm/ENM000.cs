namespace mm
{
	// Tadpole: slips into the player. The frogs (ENM001) bring them in eights.
	public class ENM000 : EnmPlain
	{
		// Tadpoles alive in the battle.
		public static int sOtamaCounter { get; set; }

		public ENM000(int paramId, float x, float y) : base(paramId, x, y)
		{
			ENM000.sOtamaCounter++;
		}

		protected override string PrefabName { get { return "Prefabs/Enemy/ENM000"; } }
		protected override DamageParam.eDamageID AttackID { get { return DamageParam.eDamageID.OTAMA_UG_0; } }

		protected override void settle()
		{
			base.settle();
			ENM000.sOtamaCounter--;
			if (ENM000.sOtamaCounter < 0) { ENM000.sOtamaCounter = 0; }
		}

		public static void ResetENM000()
		{
			ENM000.sOtamaCounter = 0;
		}
	}
}
