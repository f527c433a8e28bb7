/*
 * Typed wrapper over the owning UserListBox's OldItemSource: Count, indexing, Add and Remove pass
 * straight through. Reading casts to TypeChenPin, so an item of another type put into
 * OldItemSource by other code throws InvalidCastException when read here.
 */
using CYT_Model;

namespace MiriZo
{
    /// <summary>
    /// UserListBox的订单列表：行存在基类ListBox的OldItemSource里，所以GetItemRectangle与SelectedItem都对得上
    /// </summary>
    public class ListBoxItemCollection
    {
        private readonly UserListBox m_Owner;

        public ListBoxItemCollection(UserListBox owner)
        {
            m_Owner = owner;
        }

        public int Count
        {
            get { return m_Owner.OldItemSource.Count; }
        }

        public TypeChenPin this[int index]
        {
            get { return (TypeChenPin)m_Owner.OldItemSource[index]; }
        }

        public void Add(TypeChenPin item)
        {
            m_Owner.OldItemSource.Add(item);
        }

        public void Remove(TypeChenPin item)
        {
            m_Owner.OldItemSource.Remove(item);
        }
    }
}
