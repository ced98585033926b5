namespace mm
{

    /// <summary>
    /// Base of every updatable object: unique id plus the Pret, Update, Post phase order run each
    /// frame.
    /// </summary>
    public abstract class Object : Fiber
    {
        // next object id
        private static int msObjectNextID = 0;

        // parent object
        protected Object mParent;
        // object id
        private int mObjectID;

        // active flag
        protected bool mActive;

        // object constructor
        public Object()
        {
            // Ids come from one static counter, never reset or reused; not thread-safe.
            mObjectID = msObjectNextID++;
            mParent = null;
            mActive = true;
        }

        public int ObjectID { get { return mObjectID; } }

        // get parent object
        public Object Parent { get { return mParent; } }

        // get&set active flag
        public bool Active { get { return mActive; } set { mActive = value; } }

        // set parent object
        public void SetParent(Object parent) { mParent = parent; }

        // object initalize 
        public void Initialize() { OnInitialize(); }

        // object releas
        public void Release() { OnRelease(); }

        // object pret
        public void Pret() { if (mActive) OnPret(); }
		
        // object update
        public void Update() { if (mActive) OnUpdate(); }

        // object post
        public void Post() { if (mActive) OnPost(); }

        // on initialize function
        public virtual void OnInitialize()
        {
        }

        // on release function
        public virtual void OnRelease()
        {
        }

        // on attached function
        public virtual void OnAttached(Object parent)
        {
        }

        // on detached function
        public virtual void OnDetached(Object parent)
        {
        }

        // on pret function
        public virtual void OnPret()
        {
        }

        // on update function
        public virtual void OnUpdate()
        {
        }

        // on post function
        public virtual void OnPost()
        {
        }
    }
}
