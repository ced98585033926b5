/*
 * World is a Node that keeps a second list of its Monster children, runs its own FiberManager on
 * each update, and calls a one-shot callback once every tracked monster is flagged Dead.
 * FactoryParam gathers monsters beforehand, and Factory builds a World and attaches each of them.
 */
using System;
using System.Collections.Generic;

namespace mm
{
	
	public class World : Node
	{

        public class FactoryParam
        {
            protected List<Monster> mMonsterList;

            public FactoryParam()
            {
                mMonsterList = new List<Monster>();
            }

            /// <summary>
            /// List.Add allows the same monster to be added twice, and the argument is returned
            /// unchanged.
            /// </summary>
            public Monster SetMonster(Monster monster)
            {
                mMonsterList.Add(monster);

                return monster;
            }

            public Monster RemoveMonster(Monster monster)
            {
                mMonsterList.Remove(monster);

                return monster;
            }

            public List<Monster> MonsterList { get { return mMonsterList; } }

        }


        private Action mAnnihilationAction;

        private List<Monster> mMonsterList = new List<Monster>();

        public World()
		{
		}
        public Action AnnihilationAction { set { mAnnihilationAction = value; } }
		
        private FiberManager mFiberManager = new FiberManager();

        public FiberManager FiberManager { get { return mFiberManager; } }

        public static World Factory(FactoryParam param)
        {
            World world = new World();

            foreach (var monster in param.MonsterList)
            {
                // A monster that already has a parent is refused by Node's check and left out of
                // the new world without an error.
                world.AttachChild(monster);
            }

            return world;
        }

        // ノードにオブジェクトがアタッチされた際に呼ばれる
        public override bool OnAttachChild(Object child)
        {

            if (!base.OnAttachChild(child))
            {
                return false;
            }

            if (child is Monster)
            {
                mMonsterList.Add((Monster)child);
                // The list is re-sorted with Monster's default comparison after every add.
                mMonsterList.Sort();
            }

            return true;

        }

        public override bool OnDetachChild(Object child)
        {
            if (!base.OnDetachChild(child))
            {
                return false;
            }

            if (child is Monster)
            {
                mMonsterList.Remove((Monster)child);
            }

            return true;
        }

        // 動作の更新
        public override void OnUpdate()
        {
            // During a global hit stop, neither this world's fibers nor its children run.
            if (MonsterManager.Instance.HitStopAll)
                return;

            mFiberManager.Execution();

            base.OnUpdate();

            // The Count check means an empty world never counts as annihilated. For example, with
            // three monsters of which two are Dead, the loop stops at the living one and nothing
            // fires.
            if (mAnnihilationAction != null && mMonsterList.Count>0)
            {
                bool bAnnihilated = true;
                foreach (var monster in mMonsterList)
                {
                    if ((monster.GetFlag() & (uint)Monster.Flag.Dead) == 0)
                    {
                        bAnnihilated = false;
                        break;
                    }
                }

                if (bAnnihilated)
                {
                    mAnnihilationAction();
                    // The callback is cleared after it fires, so it runs once until a new one is
                    // assigned through AnnihilationAction.
                    mAnnihilationAction = null;
                }
            }
       
        }

	}
}
