/*
 * Ties the plain enemy behaviour to the ENM010 prefab and ENM010_UG_TURN contact damage; EnmPlain
 * does the rest.
 */
namespace mm
{
	// Wyvern: the turn attack.
	public class ENM010 : EnmPlain
	{
		public ENM010(int paramId, float x, float y) : base(paramId, x, y)
		{
		}

		protected override string PrefabName { get { return "Prefabs/Enemy/ENM010"; } }
		protected override DamageParam.eDamageID AttackID { get { return DamageParam.eDamageID.ENM010_UG_TURN; } }
	}
}
