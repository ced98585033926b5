using UnityEngine;

/// <summary>
/// Map numbers under the names the field's sound, shop and talk code use. Each name carries the
/// FieldMap.eIdx value of its map.
/// </summary>
public class FieldMap_Common
{
	public const int MAP_0015_GARE_		= (int)FieldMap.eIdx.ea002;
	public const int MAP_0018_CLTRAIN	= (int)FieldMap.eIdx.so002;
	public const int MAP_0023_BEAT		= (int)FieldMap.eIdx.we005;
	public const int MAP_0039_TNCPNT	= (int)FieldMap.eIdx.ex002;
	public const int MAP_0040_MASK_R	= (int)FieldMap.eIdx.ex003;
	public const int MAP_0041_BOTTLEB	= (int)FieldMap.eIdx.ex004;
	public const int MAP_0042_ELVL		= (int)FieldMap.eIdx.ex005;
	public const int MAP_0043_FETTI		= (int)FieldMap.eIdx.ex006;
	public const int MAP_0070_NO001		= (int)FieldMap.eIdx.ShopStart;
}
