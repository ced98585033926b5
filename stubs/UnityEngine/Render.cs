// Engine stand-in: the renderer side of the engine (camera, renderers, materials, shaders, textures, meshes); keeps values, draws nothing.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public enum TextureWrapMode
	{
		Repeat,
	}

	public enum ScaleMode
	{
		ScaleToFit,
	}

	// Orthographic camera: orthographicSize is half the view height in world units, and the view looks along the transform's forward (+z).
	public class Camera : Behaviour
	{
		Rect mRect = new Rect( 0f, 0f, 1f, 1f );

		public float orthographicSize = 5f;
		public Color backgroundColor;
		public RenderTexture targetTexture;

		// The camera tagged MainCamera, else the first enabled camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach( Camera cam in (Camera[])Object.FindObjectsOfType( typeof( Camera ) ) )
				{
					if( !cam.enabled )
					{
						continue;
					}
					if( cam.gameObject.tag == "MainCamera" )
					{
						return cam;
					}
					// Falling back to the first enabled untagged camera is this stub's own rule;
					// Unity gives null when no enabled camera is tagged MainCamera.
					if( first == null )
					{
						first = cam;
					}
				}
				return first;
			}
		}

		// Normalized viewport rectangle.
		public Rect rect
		{
			get { return mRect; }
			set { mRect = value; }
		}

		public Rect pixelRect
		{
			get
			{
				float w, h;
				if( targetTexture != null )
				{
					w = targetTexture.width;
					h = targetTexture.height;
				}
				else
				{
					w = Screen.width;
					h = Screen.height;
				}
				float x0 = Mathf.Clamp01( mRect.xMin ) * w;
				float y0 = Mathf.Clamp01( mRect.yMin ) * h;
				float x1 = Mathf.Clamp01( mRect.xMax ) * w;
				float y1 = Mathf.Clamp01( mRect.yMax ) * h;
				return new Rect( x0, y0, x1 - x0, y1 - y0 );
			}
		}

		public int pixelWidth { get { return (int)pixelRect.width; } }

		public float aspect
		{
			get
			{
				Rect r = pixelRect;
				return r.height > 0f ? r.width / r.height : 1f;
			}
		}

		public Vector3 ScreenToViewportPoint( Vector3 position )
		{
			Rect r = pixelRect;
			return new Vector3( ( position.x - r.x ) / r.width, ( position.y - r.y ) / r.height, position.z );
		}

		public Vector3 ViewportToWorldPoint( Vector3 position )
		{
			// Always maps as an orthographic camera, since this stub has no perspective setting;
			// Unity maps a perspective camera through its field of view instead.
			float halfH = orthographicSize;
			float halfW = orthographicSize * aspect;
			Vector3 local = new Vector3( ( position.x * 2f - 1f ) * halfW, ( position.y * 2f - 1f ) * halfH, position.z );
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToViewportPoint( Vector3 position )
		{
			Vector3 local = Quaternion.Inverse( transform.rotation ) * ( position - transform.position );
			float halfH = orthographicSize;
			float halfW = orthographicSize * aspect;
			return new Vector3( ( local.x / halfW + 1f ) * 0.5f, ( local.y / halfH + 1f ) * 0.5f, local.z );
		}

		public Vector3 ScreenToWorldPoint( Vector3 position )
		{
			return ViewportToWorldPoint( ScreenToViewportPoint( position ) );
		}

		public Vector3 WorldToScreenPoint( Vector3 position )
		{
			Vector3 v = WorldToViewportPoint( position );
			Rect r = pixelRect;
			return new Vector3( r.x + v.x * r.width, r.y + v.y * r.height, v.z );
		}
	}

	public class Renderer : Component
	{
		// Which renderer a material was made for, so a copied renderer makes its own on first use.
		static readonly ConditionalWeakTable<Material, Renderer> sOwners = new ConditionalWeakTable<Material, Renderer>();

		Material mSharedMaterial;

		public bool enabled = true;

		public Material sharedMaterial
		{
			get { return mSharedMaterial; }
			set { mSharedMaterial = value; }
		}

		// The renderer's own copy of its material, made on first use.
		public Material material
		{
			get
			{
				Renderer owner;
				if( mSharedMaterial == null || !sOwners.TryGetValue( mSharedMaterial, out owner ) || !ReferenceEquals( owner, this ) )
				{
					// The copy keeps the source material's name as it is, where Unity's instanced
					// material gets " (Instance)" added to the name.
					Material own = mSharedMaterial != null ? new Material( mSharedMaterial ) : new Material( Shader.Find( "Diffuse" ) );
					sOwners.AddOrUpdate( own, this );
					mSharedMaterial = own;
				}
				return mSharedMaterial;
			}
			set
			{
				mSharedMaterial = value;
				if( value != null )
				{
					sOwners.AddOrUpdate( value, this );
				}
			}
		}

		// World box around the mesh of the object's MeshFilter; an empty box when there is none.
		public Bounds bounds
		{
			get
			{
				MeshFilter filter = GetComponent<MeshFilter>();
				Mesh mesh = filter != null ? filter.sharedMesh : null;
				Vector3[] vertices = mesh != null ? mesh.vertices : null;
				if( vertices == null || vertices.Length == 0 )
				{
					return new Bounds( Vector3.zero );
				}
				Vector3 min = new Vector3( float.MaxValue, float.MaxValue, float.MaxValue );
				Vector3 max = new Vector3( float.MinValue, float.MinValue, float.MinValue );
				foreach( Vector3 v in vertices )
				{
					Vector3 p = transform.TransformPoint( v );
					min = new Vector3( Math.Min( min.x, p.x ), Math.Min( min.y, p.y ), Math.Min( min.z, p.z ) );
					max = new Vector3( Math.Max( max.x, p.x ), Math.Max( max.y, p.y ), Math.Max( max.z, p.z ) );
				}
				return new Bounds( max - min );
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		Mesh mMesh;

		public Mesh sharedMesh
		{
			get { return mMesh; }
			set { mMesh = value; }
		}

		public Mesh mesh
		{
			get
			{
				// Hands back the shared mesh itself, unlike Unity, which copies the shared mesh on
				// first use so that changes touch only this object.
				if( mMesh == null )
				{
					mMesh = new Mesh();
				}
				return mMesh;
			}
			set { mMesh = value; }
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> sShaders = new Dictionary<string, Shader>();

		// The same blank shader for the same name.
		public static Shader Find( string name )
		{
			Shader shader;
			// Any name gives a shader here, made on the first request and kept, unlike Unity,
			// which gives null for a name it cannot find.
			if( !sShaders.TryGetValue( name, out shader ) )
			{
				shader = new Shader();
				shader.name = name;
				sShaders[name] = shader;
			}
			return shader;
		}
	}

	public class Material : Object
	{
		Dictionary<string, float> mFloats = new Dictionary<string, float>();
		Dictionary<string, Color> mColors = new Dictionary<string, Color>();
		Dictionary<string, Vector4> mVectors = new Dictionary<string, Vector4>();
		Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> mOffsets = new Dictionary<string, Vector2>();
		Dictionary<string, Vector2> mScales = new Dictionary<string, Vector2>();

		public Shader shader;

		public Material( Shader shader )
		{
			this.shader = shader;
			name = shader != null ? shader.name : "";
		}

		public Material( Material source )
		{
			shader = source.shader;
			name = source.name;
			CopyPropertiesFromMaterial( source );
		}

		public Color color
		{
			get { return GetColor( "_Color" ); }
			set { SetColor( "_Color", value ); }
		}

		public Texture mainTexture
		{
			get
			{
				Texture t;
				mTextures.TryGetValue( "_MainTex", out t );
				return t;
			}
			set { SetTexture( "_MainTex", value ); }
		}

		public void CopyPropertiesFromMaterial( Material source )
		{
			mFloats = new Dictionary<string, float>( source.mFloats );
			mColors = new Dictionary<string, Color>( source.mColors );
			mVectors = new Dictionary<string, Vector4>( source.mVectors );
			mTextures = new Dictionary<string, Texture>( source.mTextures );
			mOffsets = new Dictionary<string, Vector2>( source.mOffsets );
			mScales = new Dictionary<string, Vector2>( source.mScales );
		}

		public Color GetColor( string propertyName )
		{
			Color c;
			if( !mColors.TryGetValue( propertyName, out c ) )
			{
				c = new Color( 0f, 0f, 0f, 0f );
			}
			return c;
		}

		public void SetColor( string propertyName, Color color )
		{
			mColors[propertyName] = color;
		}

		public void SetFloat( string propertyName, float value )
		{
			mFloats[propertyName] = value;
		}

		public void SetVector( string propertyName, Vector4 vector )
		{
			mVectors[propertyName] = vector;
		}

		public void SetTexture( string propertyName, Texture texture )
		{
			mTextures[propertyName] = texture;
		}

		public void SetTextureOffset( string propertyName, Vector2 offset )
		{
			mOffsets[propertyName] = offset;
		}

		public void SetTextureScale( string propertyName, Vector2 scale )
		{
			mScales[propertyName] = scale;
		}
	}

	public class Texture : Object
	{
		protected int mWidth;
		protected int mHeight;

		public TextureWrapMode wrapMode;

		public virtual int width { get { return mWidth; } }
		public virtual int height { get { return mHeight; } }
	}

	public class Texture2D : Texture
	{
		Color[] mPixels;

		public Texture2D( int width, int height )
		{
			mWidth = width;
			mHeight = height;
			mPixels = new Color[width * height];
		}

		public void SetPixel( int x, int y, Color color )
		{
			if( x < 0 || y < 0 || x >= mWidth || y >= mHeight )
			{
				return;
			}
			mPixels[y * mWidth + x] = color;
		}

		public void SetPixels( Color[] colors )
		{
			if( colors == null || colors.Length != mPixels.Length )
			{
				throw new ArgumentException( "Array size must be width * height." );
			}
			Array.Copy( colors, mPixels, colors.Length );
		}

		// Uploads nothing; the pixels are already kept.
		public void Apply()
		{
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture( int width, int height, int depth )
		{
			// The depth argument is ignored here; Unity uses it for the bits of the depth buffer.
			mWidth = width;
			mHeight = height;
		}

		/// <summary>
		/// Frees nothing here; in Unity this releases the texture's hardware memory.
		/// </summary>
		public void Release()
		{
		}
	}

	public class Mesh : Object
	{
		Vector3[] mVertices = new Vector3[0];
		Vector2[] mUV = new Vector2[0];
		int[] mTriangles = new int[0];
		Color[] mColors = new Color[0];
		Vector3[] mNormals = new Vector3[0];

		// The arrays are handed out and taken in as copies.
		public Vector3[] vertices
		{
			get { return (Vector3[])mVertices.Clone(); }
			set { mVertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
		}

		public Vector2[] uv
		{
			get { return (Vector2[])mUV.Clone(); }
			set { mUV = value != null ? (Vector2[])value.Clone() : new Vector2[0]; }
		}

		public int[] triangles
		{
			get { return (int[])mTriangles.Clone(); }
			set { mTriangles = value != null ? (int[])value.Clone() : new int[0]; }
		}

		public Color[] colors
		{
			get { return (Color[])mColors.Clone(); }
			set { mColors = value != null ? (Color[])value.Clone() : new Color[0]; }
		}

		public void Clear()
		{
			mVertices = new Vector3[0];
			mUV = new Vector2[0];
			mTriangles = new int[0];
			mColors = new Color[0];
			mNormals = new Vector3[0];
		}

		// Face normals summed per vertex and normalized.
		public void RecalculateNormals()
		{
			Vector3[] normals = new Vector3[mVertices.Length];
			for( int i = 0; i + 2 < mTriangles.Length; i += 3 )
			{
				int a = mTriangles[i];
				int b = mTriangles[i + 1];
				int c = mTriangles[i + 2];
				if( a >= normals.Length || b >= normals.Length || c >= normals.Length )
				{
					continue;
				}
				Vector3 n = Vector3.Cross( mVertices[b] - mVertices[a], mVertices[c] - mVertices[a] );
				normals[a] += n;
				normals[b] += n;
				normals[c] += n;
			}
			for( int i = 0; i < normals.Length; i++ )
			{
				normals[i].Normalize();
			}
			mNormals = normals;
		}
	}

	public static class Graphics
	{
		// Draws nothing.
		public static void Blit( Texture source, RenderTexture dest, Material mat )
		{
		}
	}
}
