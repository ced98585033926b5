// Stand-in for the engine's standard image-effect script: a camera effect drawn with a material made from its shader.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;

	private Material m_Material;

	protected Material material
	{
		get
		{
			if( m_Material == null ) {
				m_Material = new Material( shader );
			}
			return m_Material;
		}
	}
}
