/*
 * Node keeps its children in a linked list and passes every lifecycle call (Initialize, Release,
 * Pret, Update, Post) to each child in the order they were attached. Attaching and detaching go
 * through virtual hooks, and the child is notified only when the hook reports success.
 */
using System.Collections.Generic;

namespace mm
{

    public class Node : Object
    {
        private LinkedList<Object> mChildList;

        public Node()
        {
            mChildList = new LinkedList<Object>();
        }

        public LinkedList<Object> Child { get { return mChildList; } }

        // attach child node
        public bool AttachChild(Object child)
        {
            // OnAttached is called on the child only when the hook accepted it. Subclasses such as
            // World rely on this by overriding the hook.
            bool bAttach = OnAttachChild(child);
            if (bAttach)
            {
                child.OnAttached(this);
            }
            return bAttach;
        }

        // detach child node
        public bool DetachChild(Object child)
        {
            bool bDetach = OnDetachChild(child);
            if (bDetach)
            {
                child.OnDetached(this);
            }
            return bDetach;
        }

        // node iniitalize function
        public override void OnInitialize()
        {
            foreach (var o in mChildList)
            {
                o.Initialize();
            }
        }

        // node release function
        public override void OnRelease()
        {
            foreach (var o in mChildList)
            {
                o.Release();
            }
        }

        // node pret funciton
        public override void OnPret()
        {
            foreach (var o in mChildList)
            {
                o.Pret();
            }
        }

        // node update function
        public override void OnUpdate()
        {
            // Each child goes through Object.Update, which skips inactive children. This node's
            // own Pret, Update and Post are gated by its active flag, so deactivating a node stops
            // its whole subtree; Initialize and Release are not gated.
            foreach (var o in mChildList)
            {
                o.Update();
            }
        }

        // node post function
        public override void OnPost()
        {
            foreach (var o in mChildList)
            {
                o.Post();
            }
        }

        // on attach child node
        public virtual bool OnAttachChild(Object child)
        {
            if (child == null)
            {
                return false;
            }
            // Any child that already has a parent is refused, including one already under this
            // node, so a child is never listed twice.
            if (child.Parent != null)
            {
                return false;
            }

            child.SetParent(this);
            mChildList.AddLast(child);
            return true;
        }

        // on detach child node
        public virtual bool OnDetachChild(Object child)
        {
            if (child != null)
            {
                // LinkedList.Remove returns false when the child is absent. The child's parent is
                // not cleared here, so Parent stays non-null and a later attach to any node is
                // refused.
                return mChildList.Remove(child);
            }
            return false;
        }
    }
}
