using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TelreTia.Common
{
    [Serializable]
    public class NamedCollection<T> : System.ComponentModel.BindingList<T>
        where T:class, INamed
    {
        public NamedCollection()
            : base()
        { }

        public NamedCollection(IList<T> collection)
            : base(collection)
        { }

        public int Add(T item)
        {
            int index = -1;
            if (item == null)
                throw new ArgumentNullException("item");
            if (string.IsNullOrEmpty(item.Name))
                throw new ArgumentNullException("item.Name");
            
            if (!this.Contains(item.Name))
            {
                base.Add(item);
                index = this.Count - 1;
            }

            return index;
        }

        public bool Contains(string name)
        {
            bool contains = false;
            foreach (T item in this)
                if (item.Name == name)
                {
                    contains = true;
                    break;
                }
            return contains;
        }

        public virtual Nullable<int> Remove(string name)
        {
            Nullable<int> result = null;
            for (int i = 0; i < this.Count; i++ )
                if (this[i].Name.ToLower() == name.ToLower())
                {
                    bool removed = this.Remove(this[i]);
                    result = i;
                }

            return result;
        }

        public virtual T this[string name]
        {
            get
            {
                T result = null;

                if (!string.IsNullOrEmpty(name))
                {
                    int index = GetT(name);
                    if (index > -1)
                        result = this[index];
                }

                return result;
            }
            set
            {
                if (!string.IsNullOrEmpty(name))
                {
                    int index = GetT(name);
                    if (index > -1)
                        this[index] = value;
                }
            }
        }

        public virtual List<string> GetAllNames()
        { 
            List<string> names = null;

            if (this.Count > 0)
            {
                names = new List<string>(this.Count);
                foreach (T item in this)
                    names.Add(item.Name);
            }

            return names;
        }

        protected virtual int GetT(string name)
        {
            int index = -1;
            string nameStr = name.ToLower();

            for (int i = 0; i < this.Count; i++)
                if (this[i].Name.ToLower() == nameStr)
                {
                    index = i;
                    break;
                }

#if DEBUG
            if (index == -1)
                System.Diagnostics.Debug.WriteLine("Cannot retrieve \"" + name + "\"");
#endif
            return index;
        }
    }
}
