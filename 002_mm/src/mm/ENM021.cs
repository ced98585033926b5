/*
 * Ties the plain enemy behaviour to the ENM021 prefab and ENM021_UG_1 contact damage; EnmPlain
 * does the rest.
 */
namespace mm
{
	// Penguin: the flipper.
	public class ENM021 : EnmPlain
	{
		public ENM021(int paramId, float x, float y) : base(paramId, x, y)
		{
		}

		protected override string PrefabName { get { return "Prefabs/Enemy/ENM021"; } }
		protected override DamageParam.eDamageID AttackID { get { return DamageParam.eDamageID.ENM021_UG_1; } }
	}
}
