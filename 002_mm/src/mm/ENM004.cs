/*
 * Ties the plain enemy behaviour to the ENM004 prefab and ENM004_UG_0 contact damage; EnmPlain
 * does the rest.
 */
namespace mm
{
	// Small bat: a spinning tackle.
	public class ENM004 : EnmPlain
	{
		public ENM004(int paramId, float x, float y) : base(paramId, x, y)
		{
		}

		protected override string PrefabName { get { return "Prefabs/Enemy/ENM004"; } }
		protected override DamageParam.eDamageID AttackID { get { return DamageParam.eDamageID.ENM004_UG_0; } }
	}
}
