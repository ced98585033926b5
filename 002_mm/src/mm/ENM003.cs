/*
 * Ties the plain enemy behaviour to the ENM003 prefab and KUMA_UG_0 contact damage; EnmPlain does
 * the rest.
 */
namespace mm
{
	// Bear: a punch.
	public class ENM003 : EnmPlain
	{
		public ENM003(int paramId, float x, float y) : base(paramId, x, y)
		{
		}

		protected override string PrefabName { get { return "Prefabs/Enemy/ENM003"; } }
		protected override DamageParam.eDamageID AttackID { get { return DamageParam.eDamageID.KUMA_UG_0; } }
	}
}
