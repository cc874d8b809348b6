// Stand-in for DevExpress XPO: base classes of persistent objects.
using System;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public abstract class XPBaseObject
    {
        private Session session;

        // Values as last read from or written to the database; null while the object is new.
        internal object[] LoadedValues;
        internal bool IsDeletedFromDb;

        protected XPBaseObject()
            : this(null)
        {
        }

        protected XPBaseObject(Session session)
        {
            this.session = session;
            if (session != null)
            {
                session.RegisterNew(this);
            }
        }

        // Objects made with the parameterless constructor belong to the default session of the
        // moment they are first used.
        [NonPersistent]
        public Session Session
        {
            get
            {
                if (session == null)
                {
                    session = Session.DefaultSession;
                    session.RegisterNew(this);
                }
                return session;
            }
        }

        [NonPersistent]
        public XPClassInfo ClassInfo
        {
            get { return XPClassInfo.Get(GetType()); }
        }

        internal bool IsNew
        {
            get { return LoadedValues == null; }
        }

        public virtual void Save()
        {
            Session.Save(this);
        }

        public virtual void Delete()
        {
            Session.Delete(this);
        }

        public object GetMemberValue(string propertyName)
        {
            return ClassInfo.GetMember(propertyName, true).GetValue(this);
        }

        public void SetMemberValue(string propertyName, object newValue)
        {
            ClassInfo.GetMember(propertyName, true).SetValue(this, newValue);
        }
    }

    public abstract class XPLiteObject : XPBaseObject
    {
        protected XPLiteObject()
            : base()
        {
        }

        protected XPLiteObject(Session session)
            : base(session)
        {
        }
    }
}
