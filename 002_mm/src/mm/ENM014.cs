/*
 * Ties the plain enemy behaviour to the ENM014 prefab and ENM014_UG_0 contact damage; EnmPlain
 * does the rest.
 */
namespace mm
{
	// Rhino: the upthrust.
	public class ENM014 : EnmPlain
	{
		public ENM014(int paramId, float x, float y) : base(paramId, x, y)
		{
		}

		protected override string PrefabName { get { return "Prefabs/Enemy/ENM014"; } }
		protected override DamageParam.eDamageID AttackID { get { return DamageParam.eDamageID.ENM014_UG_0; } }
	}
}
