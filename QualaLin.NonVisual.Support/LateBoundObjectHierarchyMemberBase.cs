using System;
using System.Collections.Generic;
using System.Linq;

namespace QualaLin.NonVisual.Support
{
    /// <summary>
    /// Supports lifecycle management of objects in a hierarchy. This code 
    /// assumes that the children of a parent need to be closed prior to closing the parent.
    /// </summary>
    public abstract class LateBoundObjectHierarchyMemberBase : LateBoundObjectBase
    {
        /// <summary>
        /// Constructs a nake object with the given parent.  A child can use this 
        /// overload when it does not hold a native object and instead uses 
        /// late binding through the GetLateBoundProperty methods.
        /// </summary>
        /// <param name="aParent"></param>
        protected LateBoundObjectHierarchyMemberBase(LateBoundObjectHierarchyMemberBase aParent)
            : base()
        {
            // A null parent leaves this object as a root; it is then closed only by its own Close
            // or Dispose, never by a parent's release.
            this.AddSelfToParent(aParent);
        }

        /// <summary>
        /// Constructs an object with a given parent and a native COM object.
        /// A COM object can use late binding through the GetLateBoundProperty
        /// methods.
        /// </summary>
        /// <param name="aParent"></param>
        /// <param name="aComObject"></param>
        protected LateBoundObjectHierarchyMemberBase(LateBoundObjectHierarchyMemberBase aParent, object aComObject)
            : base(aComObject)
        {
            this.AddSelfToParent(aParent);
        }

        /// <summary>
        /// Holds on to the children of this object.
        /// </summary>
        private List<IDisposable> _children;
        /// <summary>
        /// Provides access to the internal child list. The child list 
        /// is created when needed.
        /// </summary>
        private List<IDisposable> Children
        {
            // The list is created on first access, so objects that never get children never
            // allocate one.
            get { return this._children ?? (this._children = new List<IDisposable>()); }
        }
        /// <summary>
        /// Adds a child object to the child list.
        /// </summary>
        /// <param name="aChildObject"></param>
        private void AddToChildren(IDisposable aChildObject)
        {
            this.Children.Add(aChildObject);
        }
        /// <summary>
        /// Removes a child object from the child list.
        /// </summary>
        /// <param name="aChildObject"></param>
        private void RemoveFromChildren(IDisposable aChildObject)
        {
            // A child that was already removed, or never added, throws here, so calling
            // RemoveSelfFromParent twice on one object fails the second time.
            if (!this.Children.Remove(aChildObject))
                throw new ApplicationException("Cannot find an object in the child list of the parent to remove.");
        }
        /// <summary>
        /// Releases all the child objects in the child list.
        /// </summary>
        private void ReleaseChildren()
        {
            if (this._children != null)
            {
                // The loop disposes children without removing them from the list, so a child whose
                // Dispose calls RemoveSelfFromParent would change the list during enumeration and
                // throw.
                foreach (IDisposable child in this._children)
                    child.Dispose();
            }
        }

        /// <summary>
        /// Adds this object to the parent parent object.
        /// </summary>
        /// <param name="aParent"></param>
        private void AddSelfToParent(LateBoundObjectHierarchyMemberBase aParent)
        {
            if (aParent != null)
            {
                // The parent is recorded before registration, so Parent is set even if adding to
                // the parent's list throws.
                this._parent = aParent;
                this._parent.AddToChildren(this);
            }
        }

        /// <summary>
        /// Provides a helper to derived classes. This method hides the implementation
        /// detail that a Close method just calls Dispose and remove itself from the
        /// parent. Use a Close method instead of Dispose so that the create-close
        /// pairing of physical objects is more obvious.
        /// </summary>
        protected void DoClose()
        {
            // Removal must come before Dispose: once detached, the parent's release will not
            // dispose this object a second time.
            this.RemoveSelfFromParent();
            this.Dispose();
        }

        /// <summary>
        /// Implementation of releasing unmanaged resources for this class.
        /// </summary>
        protected override void FreeUnmanagedResources()
        {
            // Children are released before this object's own resources, which keeps the rule that
            // children close before their parent.
            this.ReleaseChildren();
            base.FreeUnmanagedResources();
        }

        /// <summary>
        /// Holds on to the parent of this object.
        /// </summary>
        private LateBoundObjectHierarchyMemberBase _parent;
        /// <summary>
        /// Removes this object from the parent. This method should be called before
        /// you release the object. For example:
        ///    child.RemoveSelfFromParent(); // Parent release code will not release this object.
        ///    child.Dispose();
        /// </summary>
        public void RemoveSelfFromParent()
        {
            // _parent is never cleared, so a later removal looks the object up in the parent's
            // list again and throws.
            if (this._parent != null)
                this._parent.RemoveFromChildren(this);
        }
        /// <summary>
        /// Provides read-only access to the parent of this object.
        /// </summary>
        public LateBoundObjectHierarchyMemberBase Parent { get { return this._parent; } }

    }
}
