// Stand-in for DevExpress XPO: XPCollection and XPCollection<T>, loaded lazily and bindable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public abstract class XPBaseCollection : IList, IBindingList, ITypedList, ICancelAddNew, IDisposable
    {
        private readonly List<XPBaseObject> items = new List<XPBaseObject>();
        private CriteriaOperator criteria;
        private string criteriaText;
        private SortingCollection sorting = new SortingCollection();
        private int topReturnedObjects;
        private bool loaded;
        private XPBaseObject pendingNew;
        private bool pendingNewEdited;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        protected XPBaseCollection(Session session, Type objectType, CriteriaOperator criteria)
        {
            Session = session ?? Session.DefaultSession;
            ObjectType = objectType;
            ClassInfo = XPClassInfo.Get(objectType);
            this.criteria = criteria;
        }

        public Session Session { get; private set; }

        public Type ObjectType { get; private set; }

        internal XPClassInfo ClassInfo { get; private set; }

        // Criteria and CriteriaString are one filter; setting either replaces it and reloads.
        public CriteriaOperator Criteria
        {
            get { return criteria; }
            set
            {
                criteria = value;
                criteriaText = null;
                loaded = false;
            }
        }

        public string CriteriaString
        {
            get { return criteriaText ?? (ReferenceEquals(criteria, null) ? null : criteria.ToString()); }
            set
            {
                criteria = CriteriaOperator.Parse(value);
                criteriaText = value;
                loaded = false;
            }
        }

        public SortingCollection Sorting
        {
            get { return sorting; }
            set
            {
                sorting = value ?? new SortingCollection();
                loaded = false;
            }
        }

        public int TopReturnedObjects
        {
            get { return topReturnedObjects; }
            set
            {
                topReturnedObjects = value;
                loaded = false;
            }
        }

        public bool DeleteObjectOnRemove { get; set; }

        public event ListChangedEventHandler ListChanged;

        public void Load()
        {
            if (!loaded)
            {
                Reload();
            }
        }

        /// <summary>
        /// Internal in this stub, whereas XPO's Reload is public, so code outside the collection
        /// can force a fresh query.
        /// </summary>
        internal void Reload()
        {
            List<XPBaseObject> found = Session.Select(ClassInfo, criteria, sorting, topReturnedObjects);
            items.Clear();
            items.AddRange(found);
            pendingNew = null;
            sortProperty = null;
            loaded = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        internal List<XPBaseObject> Items
        {
            get
            {
                Load();
                return items;
            }
        }

        public int Count
        {
            get { return Items.Count; }
        }

        protected void OnListChanged(ListChangedEventArgs e)
        {
            ListChangedEventHandler handler = ListChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal XPBaseObject Check(object value)
        {
            if (value == null || !ObjectType.IsInstanceOfType(value))
            {
                throw new ArgumentException("Not a " + ObjectType.Name + ": " + value);
            }
            return (XPBaseObject)value;
        }

        internal int AddObject(XPBaseObject obj)
        {
            List<XPBaseObject> list = Items;
            int index = list.IndexOf(obj);
            if (index < 0)
            {
                list.Add(obj);
                index = list.Count - 1;
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
            }
            return index;
        }

        // Removing an object deletes its row when DeleteObjectOnRemove is set.
        internal bool RemoveObject(XPBaseObject obj)
        {
            List<XPBaseObject> list = Items;
            int index = list.IndexOf(obj);
            if (index < 0)
            {
                return false;
            }
            list.RemoveAt(index);
            if (ReferenceEquals(obj, pendingNew))
            {
                pendingNew = null;
            }
            else if (DeleteObjectOnRemove)
            {
                Session.Delete(obj);
            }
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
            return true;
        }

        public void Dispose()
        {
        }

        // ---- IList ----

        object IList.this[int index]
        {
            get { return Items[index]; }
            set { throw new NotSupportedException(); }
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        int IList.Add(object value)
        {
            return AddObject(Check(value));
        }

        void IList.Clear()
        {
            Items.Clear();
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        bool IList.Contains(object value)
        {
            return Items.Contains(value as XPBaseObject);
        }

        int IList.IndexOf(object value)
        {
            return Items.IndexOf(value as XPBaseObject);
        }

        void IList.Insert(int index, object value)
        {
            AddObject(Check(value));
        }

        void IList.Remove(object value)
        {
            RemoveObject(Check(value));
        }

        void IList.RemoveAt(int index)
        {
            RemoveObject(Items[index]);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)Items).CopyTo(array, index);
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Items.ToList().GetEnumerator();
        }

        // ---- IBindingList: grids add, edit and delete rows ----

        bool IBindingList.AllowNew
        {
            // This stub always returns true for AllowNew, AllowEdit and AllowRemove, whereas XPO
            // lets each be set on the collection.
            get { return true; }
        }

        bool IBindingList.AllowEdit
        {
            get { return true; }
        }

        bool IBindingList.AllowRemove
        {
            get { return true; }
        }

        bool IBindingList.SupportsChangeNotification
        {
            get { return true; }
        }

        bool IBindingList.SupportsSearching
        {
            get { return false; }
        }

        // A grid sorts the loaded objects in memory by one property (DataGridView.Sort, header clicks).
        bool IBindingList.SupportsSorting
        {
            get { return true; }
        }

        bool IBindingList.IsSorted
        {
            get { return sortProperty != null; }
        }

        PropertyDescriptor IBindingList.SortProperty
        {
            get { return sortProperty; }
        }

        ListSortDirection IBindingList.SortDirection
        {
            get { return sortDirection; }
        }

        // A row added in a grid becomes a new object of the collection's session. Mono's DataGridView asks again while
        // it moves onto that row; until a value is set in it, the blank object at the end is the grid's new row. Once one
        // is, asking again ends that row: Mono's own grid asks for the next new row without ending the one it left.
        object IBindingList.AddNew()
        {
            if (pendingNew != null && ReferenceEquals(Items.LastOrDefault(), pendingNew))
            {
                if (!pendingNewEdited)
                {
                    return pendingNew;
                }
                ((ICancelAddNew)this).EndNew(Items.Count - 1);
            }
            XPBaseObject obj = (XPBaseObject)Activator.CreateInstance(ObjectType, Session);
            AddObject(obj);
            pendingNew = obj;
            pendingNewEdited = false;
            return obj;
        }

        void IBindingList.AddIndex(PropertyDescriptor property)
        {
        }

        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            List<XPBaseObject> sorted = direction == ListSortDirection.Ascending
                ? Items.OrderBy(o => property.GetValue(o), Comparer<object>.Default).ToList()
                : Items.OrderByDescending(o => property.GetValue(o), Comparer<object>.Default).ToList();
            items.Clear();
            items.AddRange(sorted);
            sortProperty = property;
            sortDirection = direction;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
        }

        void IBindingList.RemoveSort()
        {
            sortProperty = null;
        }

        // As with AddNew, only a new row in which no value is set yet is dropped: Mono's own grid cancels the new row as it
        // leaves one that it has filled.
        void ICancelAddNew.CancelNew(int itemIndex)
        {
            if (pendingNew != null && !pendingNewEdited && itemIndex >= 0 && itemIndex < items.Count && ReferenceEquals(items[itemIndex], pendingNew))
            {
                RemoveObject(pendingNew);
            }
        }

        // The grid's new row ends: its object, once a value is set in it, is saved, as XPO saves it as the row's edit ends.
        void ICancelAddNew.EndNew(int itemIndex)
        {
            if (pendingNew != null && itemIndex >= 0 && itemIndex < items.Count && ReferenceEquals(items[itemIndex], pendingNew))
            {
                XPBaseObject ended = pendingNew;
                pendingNew = null;
                if (!pendingNewEdited)
                {
                    return;
                }
                try
                {
                    ended.Save();
                }
                catch (SqlException)
                {
                    // The database refuses it (its key left empty, say): it stays in the collection unsaved, for the screen's
                    // own save to report.
                }
            }
        }

        // ---- ITypedList: the class's public properties, for binding ----

        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            Type type = listAccessors != null && listAccessors.Length > 0 ? listAccessors[listAccessors.Length - 1].PropertyType : ObjectType;
            PropertyDescriptor[] props = TypeDescriptor.GetProperties(type).Cast<PropertyDescriptor>()
                .Where(p => p.IsBrowsable && typeof(XPBaseObject).GetProperty(p.Name) == null).Select(p => new BoundProperty(this, p)).ToArray();
            return new PropertyDescriptorCollection(props);
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            return ObjectType.Name;
        }

        // A value a grid sets is converted to the property's type (Mono's DataGridView hands on what it is given) and,
        // when it changes the object, the object saves itself, as XPO's objects do when the bound row's edit ends:
        // Mono's grid never ends it. The grid's new object waits for its row to end (EndNew), to be inserted with its key.
        private sealed class BoundProperty : PropertyDescriptor
        {
            private readonly XPBaseCollection owner;
            private readonly PropertyDescriptor inner;

            public BoundProperty(XPBaseCollection owner, PropertyDescriptor inner)
                : base(inner)
            {
                this.owner = owner;
                this.inner = inner;
            }

            public override Type ComponentType { get { return inner.ComponentType; } }
            public override bool IsReadOnly { get { return inner.IsReadOnly; } }
            public override Type PropertyType { get { return inner.PropertyType; } }
            public override bool CanResetValue(object component) { return inner.CanResetValue(component); }
            public override object GetValue(object component) { return inner.GetValue(component); }
            public override void ResetValue(object component) { inner.ResetValue(component); }
            public override bool ShouldSerializeValue(object component) { return inner.ShouldSerializeValue(component); }

            public override void SetValue(object component, object value)
            {
                value = XPMemberInfo.ConvertTo(value, PropertyType);
                if (Equals(inner.GetValue(component), value))
                {
                    return;
                }
                inner.SetValue(component, value);
                XPBaseObject obj = component as XPBaseObject;
                if (obj != null && ReferenceEquals(obj, owner.pendingNew))
                {
                    owner.pendingNewEdited = true;
                }
                else if (obj != null)
                {
                    obj.Save();
                }
            }
        }
    }

    public class XPCollection : XPBaseCollection
    {
        public XPCollection(Type objectType)
            : base(null, objectType, null)
        {
        }

        public XPCollection(Session session, Type objectType, CriteriaOperator criteria)
            : base(session, objectType, criteria)
        {
        }

        public object this[int index]
        {
            get { return Items[index]; }
        }

        public int Add(object newObject)
        {
            return AddObject(Check(newObject));
        }

        public void Remove(object theObject)
        {
            RemoveObject(Check(theObject));
        }

        public IEnumerator GetEnumerator()
        {
            return Items.ToList().GetEnumerator();
        }
    }

    public class XPCollection<T> : XPBaseCollection, ICollection<T>
    {
        public XPCollection()
            : base(null, typeof(T), null)
        {
        }

        public XPCollection(Session session)
            : base(session, typeof(T), null)
        {
        }

        public XPCollection(Session session, CriteriaOperator criteria)
            : base(session, typeof(T), criteria)
        {
        }

        public T this[int index]
        {
            get { return (T)(object)Items[index]; }
        }

        public void Add(T newObject)
        {
            AddObject(Check(newObject));
        }

        public bool Remove(T theObject)
        {
            return RemoveObject(Check(theObject));
        }

        public bool Contains(T item)
        {
            return Items.Contains(item as XPBaseObject);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            Items.Cast<T>().ToList().CopyTo(array, arrayIndex);
        }

        void ICollection<T>.Clear()
        {
            ((IList)this).Clear();
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Items.Cast<T>().ToList().GetEnumerator();
        }
    }
}
