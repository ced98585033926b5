/*
 * Rigidbody is an abstract Object that adds a left or right facing. It overrides the frame and
 * attach hooks with empty bodies, so these hooks do nothing unless a derived class overrides them
 * again.
 */
namespace mm
{

    public abstract class Rigidbody : Object
	{
		// 向き列挙子
		public enum ORIENT
		{
			L,		// 左
			/// <summary>
			/// LEFT and RIGHT are aliases with the same values as L and R, which are 0 and 1.
			/// </summary>
			LEFT = L,
			R,		// 右
			RIGHT = R,
		};

		// 向き
		protected ORIENT mOrient;
			
		// プロトタイプ宣言
        protected Rigidbody() {}

		// プロパティ
        public ORIENT Orient { get { return mOrient; } set { mOrient = value; } }
            
        // ステートの更新
        public override void OnPret()
        {
        }

        // 姿勢の更新
        public override void OnUpdate()
        {
        }

        // 物理パラメータの反映
        public override void OnPost()
        {
        }

        // モンスターに割り振られた
        public override void OnAttached(Object parent)
        {
        }

        // モンスターから離された
        public override void OnDetached(Object parent)
        {
        }
			
	}
}
