/*
 * Ties the plain enemy behaviour to the ENM002 prefab and OKAMI_UG_1 contact damage; EnmPlain does
 * the rest.
 */
namespace mm
{
	// Wolf: a body tackle.
	public class ENM002 : EnmPlain
	{
		public ENM002(int paramId, float x, float y) : base(paramId, x, y)
		{
		}

		protected override string PrefabName { get { return "Prefabs/Enemy/ENM002"; } }
		protected override DamageParam.eDamageID AttackID { get { return DamageParam.eDamageID.OKAMI_UG_1; } }
	}
}
