/*
 * Builds one mesh of camera-facing quads, one quad of four vertices and two triangles per
 * particle, so a whole spray draws in a single batch. SetUpParticle must run first: it sizes the
 * vertex, color, UV and index arrays for a fixed capacity and computes the quad's corner offsets
 * once. AddParticle fills the next free quad and ClearParticle collapses every quad to the origin;
 * both only set a flag, and LateUpdate pushes the arrays to the mesh at most once per frame.
 * SetColorAll likewise only records the color and leaves recoloring every vertex to LateUpdate.
 */
using UnityEngine;
using System;

//--------------------------------------------------------------------------
//	@Class  SprayParticle
//	@Brief	シャワーパーティクル
//--------------------------------------------------------------------------
public class SprayParticle : MonoBehaviour
{
	// プロパティ
	private Mesh	RenderMesh { get; set;}					// 参照しているメッシュ
	/// <summary>
	/// Set by ClearParticle and AddParticle; tells LateUpdate to reassign every mesh array from the
	/// local copies.
	/// </summary>
	private	bool	IsParticleNumChange { get; set; } 		// パーティクル数が変更フラグ
	private	bool	IsColorChange { get; set; } 			// 頂点カラー変更フラグ
	private Color	BaseColor { get; set; } 				// 頂点カラー格納用

	// メンバ変数
	private MeshFilter mMeshFilter;							// 参照しているメッシュフィルタ
	private Vector3[]	Vertices;							// 頂点リスト
    /// <summary>
    /// Corner offsets of one quad in camera-local space, filled once from the size in
    /// SetUpParticle.
    /// </summary>
    private Vector3[]	LocalVertices = new Vector3[4];		// ローカル頂点リスト
	private Color[]		Colors;								// 頂点カラー現リスト
	private Vector2[]	UVs;								// UV座標リスト
	private	int[]		Triangles;							// 頂点インデックスリスト
	private int			ParticleAllNum;						// パーティクルリストの数
	/// <summary>
	/// Next free slot; slots below it hold live particles, and it only grows until ClearParticle
	/// resets it to 0.
	/// </summary>
	private int			ParticleCountNum;					// パーティクルリストの登録数

	// Startより前に呼ばれる
	void Awake()
	{
		mMeshFilter  = GetComponent( typeof( MeshFilter ) ) as MeshFilter;
		RenderMesh   = mMeshFilter.mesh;
	}

	// オブジェクトを削除
	public void RemoveObject()
	{
		mMeshFilter = null;
		// Destroying the game object does not destroy the mesh taken from MeshFilter.mesh in
		// Awake, so it is destroyed explicitly.
		Destroy(RenderMesh);
		RenderMesh  = null;
        Destroy(gameObject); 
	}

	// 初期化
	public void SetUpParticle(int inParticleNum, float inSize)
	{
		ParticleAllNum	= inParticleNum;
		// Each particle owns 4 vertices and 6 indices; for example, 100 particles give 400
		// vertices and 600 indices.
		Vertices		= new Vector3[ ParticleAllNum * 4 ];
		Colors			= new Color[ ParticleAllNum * 4 ];
		UVs				= new Vector2[ ParticleAllNum * 4 ];
		Triangles		= new int[ ParticleAllNum * 6 ];
        BaseColor       = Color.white;

		for (int i = 0; i < ParticleAllNum; ++i)
		{
            // 色は白で初期化しておく
			Colors[ i*4 + 0 ] = Color.white;
			Colors[ i*4 + 1 ] = Color.white;
			Colors[ i*4 + 2 ] = Color.white;
			Colors[ i*4 + 3 ] = Color.white;
				
			// UVは左上-(1,1)→(0,1)右下
			UVs[ i*4 + 0 ] = new Vector2(1.0f, 1.0f);
			UVs[ i*4 + 1 ] = new Vector2(1.0f, 0.0f);
			UVs[ i*4 + 2 ] = new Vector2(0.0f, 0.0f);
			UVs[ i*4 + 3 ] = new Vector2(0.0f, 1.0f);

			// Triangles
			Triangles[ i*6 + 0] = i*4;
			Triangles[ i*6 + 1] = i*4 + 1;
			Triangles[ i*6 + 2] = i*4 + 2;
			Triangles[ i*6 + 3] = i*4 + 2;
			Triangles[ i*6 + 4] = i*4 + 3;
			Triangles[ i*6 + 5] = i*4;
		}

        // ローカル頂点座標を算出しておく
		float	tWidth = inSize;
        // Corners run top-right, bottom-right, bottom-left, top-left, matching the UV order set
        // above.
        LocalVertices[0] = new Vector3(tWidth, tWidth, 0.0f);
        LocalVertices[1] = new Vector3(tWidth, -tWidth, 0.0f);
        LocalVertices[2] = new Vector3(-tWidth, -tWidth, 0.0f);
        LocalVertices[3] = new Vector3(-tWidth, tWidth, 0.0f);
	}	

	// パーティクルを全て消す
	public void ClearParticle()
	{
		for (int i = 0; i < ParticleAllNum; ++i)
		{
			// Zeroed quads have no area and draw nothing, while the index buffer keeps its full
			// size.
			Vertices[ i*4 + 0 ] = Vector3.zero;
			Vertices[ i*4 + 1 ] = Vector3.zero;
			Vertices[ i*4 + 2 ] = Vector3.zero;
			Vertices[ i*4 + 3 ] = Vector3.zero;
		}

		ParticleCountNum	= 0;
		IsParticleNumChange	= true;
	}

	// パーティクルを追加
    public int AddParticle(Vector3 inPosition)
    {
		// 登録上限数を超えていたら登録しない
		if (ParticleCountNum >= ParticleAllNum)
		{
			// When every slot is used, the caller gets -1 and the particle is dropped.
			return -1;
		}
		
		// 登録番号取得
		int tID = ParticleCountNum;

        // 回転角はランダムにしておく
		Transform	tCamera = Camera.main.transform;
        // The int overload of Random.Range gives whole degrees from 0 to 359.
        float tAngle = UnityEngine.Random.Range(0, 360);
        // カメラの方向に向かってパーティクルを表示させる、まわす
        Vertices[tID * 4 + 0] = inPosition + Utility.Vector3AddRotate(tCamera.TransformDirection(LocalVertices[0]), tAngle);
        Vertices[tID * 4 + 1] = inPosition + Utility.Vector3AddRotate(tCamera.TransformDirection(LocalVertices[1]), tAngle);
		Vertices[tID * 4 + 2] = inPosition + Utility.Vector3AddRotate(tCamera.TransformDirection(LocalVertices[2]), tAngle);
		Vertices[tID * 4 + 3] = inPosition + Utility.Vector3AddRotate(tCamera.TransformDirection(LocalVertices[3]), tAngle);

		// 制限値を更新
		IsParticleNumChange = true;
		ParticleCountNum++;
		
		return tID;	
	}
	
   	// 全てのパーティクル色を設定
	public void SetColorAll(Color inColor)
	{
        BaseColor = inColor;
        IsColorChange = true;
    }
    
	void LateUpdate()
	{
		if ( IsParticleNumChange == true )
		{
			// Clearing first means the new vertex array is never checked against the previous
			// triangle indices.
			RenderMesh.Clear();

			RenderMesh.vertices	= Vertices;
			RenderMesh.colors	= Colors;
			RenderMesh.uv		= UVs;
			RenderMesh.triangles= Triangles;

			IsParticleNumChange = false;
		}

		if ( IsColorChange == true )
		{
			// Every slot is recolored, used or not, and only the color buffer is sent to the mesh.
			for (int i = 0; i < ParticleAllNum; i++)
            {
                Colors[i * 4 + 0] = BaseColor;
                Colors[i * 4 + 1] = BaseColor;
                Colors[i * 4 + 2] = BaseColor;
                Colors[i * 4 + 3] = BaseColor;
            }
            RenderMesh.colors = Colors;

			IsColorChange = false;
		}
	}
}
