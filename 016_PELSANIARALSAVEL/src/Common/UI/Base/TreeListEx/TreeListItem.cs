using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using PELSANIA.RALSAVEL.RD.Base;
using PELSANIA.RALSAVEL.Common.Base.Attributes;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using ExtensionMethods = PELSANIA.RALSAVEL.RD.Base.ObjectExtensions;

namespace PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx
{
    /// <summary>
    /// Data object for one virtual tree node. It holds a name, an image index and an optional
    /// criterion that is combined with the criteria of its ancestors.
    /// </summary>
    public class TreeListItem :TreeList.IVirtualTreeListData
    {
        public TreeListItem Parent { get; private set; }
        public int ImageIndex { get; set; }
        [Display(Name = "Nazwa")]
        public string Name { get; set; }
        private CriteriaOperator CriteriaOperator { get; set; }
        public TreeListItemCollection Children { get; protected set; }
        /// <summary>Tworzy nowy węzeł.</summary>
        public TreeListItem(string name)
        {
            Name = name;
            CriteriaOperator = null;
            Children = new TreeListItemCollection();
            ImageIndex = -2;
        }
        public TreeListItem(string name, int imageIndex) : this(name)
        {
            ImageIndex = imageIndex;
        }
        public TreeListItem(string name, CriteriaOperator criteriaOperator) : this(name)
        {
            CriteriaOperator = criteriaOperator;
        }
        public TreeListItem(string name, CriteriaOperator criteriaOperator, int imageIndex) : this(name, criteriaOperator)
        {
            ImageIndex = imageIndex;
        }

        /// <summary>Pozwala pobrać kryteria dla najbardziej zagłebionego poziomu.</summary>
        public CriteriaOperator GetCriteria()
        {
            // Criteria are combined with And from the root down. For example, a root "[A] = 1"
            // with a child "[B] = 2" gives "[A] = 1 And [B] = 2" for the child.
            if (Parent != null)
            {
                CriteriaOperator parentCriteria = Parent.GetCriteria();
                return CriteriaOperator.And(parentCriteria, CriteriaOperator);
            }
            else
                return CriteriaOperator;
        }

        public void AddChild(IEnumerable<TreeListItem> childs)
        {
            foreach (var c in childs) AddChild(c);
        }
        public void AddChild(TreeListItem child)
        {
            // Only AddChild sets Parent. An item added straight to Children has no parent link, so
            // its GetCriteria ignores the ancestors.
            child.Parent = this;
            Children.Add(child);
        }

        /// <summary>Metoda implementuje wirtualny węzeł TreeList</summary>
        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            // The Children list itself is assigned, so items added to it later appear when the
            // tree next asks for child nodes.
            info.Children = Children;
        }
        /// <summary>Metoda implementuje wirtualny węzeł TreeList</summary>
        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            info.CellData = this;
        }
        /// <summary>Metoda implementuje wirtualny węzeł TreeList</summary>
        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            // Cells are read-only, so editing a value is not supported.
            throw new NotSupportedException();
        }
        public override string ToString()
        {
            return Name;
        }
        public static TreeListItem CreateItem<TEnum>(TEnum en, string stringCriteria, DevExpress.Utils.ImageCollection imageCollection)
        {
            // The enum value must carry an ImageNameExAttribute whose ImageName exists in
            // imageCollection.
            var imageNameAttr = ExtensionMethods.GetAttribute<ImageNameExAttribute>(en, false);
            return CreateItem(en, stringCriteria, imageCollection.Images.IndexOf(imageCollection.Images[imageNameAttr.ImageName]));
        }
        public static TreeListItem CreateItem<TEnum>(TEnum en, string stringCriteria, int imageIndex, bool nameWithDescription)
        {
            var description = ExtensionMethods.GetAttribute<DisplayAttribute>(en, false);
            TreeListItem item = CreateItem(en, stringCriteria, imageIndex);
            // The DisplayAttribute Description is appended after a space. For example, Name
            // "Faktury" with Description "VAT" gives "Faktury VAT".
            if (nameWithDescription)
                item.Name = item.Name + " " + description.Description;
            return item;
        }
        /// <summary>Tworzy nowy węzeł.</summary>
        /// <param name="en">Obiekt z którego będzie tworzony nowy węzeł</param>
        /// <param name="stringCriteria">String tworzony na podstawie ciągu stringów znaków zdefiniowanych przez kolumny.</param>
        /// <param name="imageIndex">Indeks obrazka w imageColection.</param>
        public static TreeListItem CreateItem<TEnum>(TEnum en, string stringCriteria, int imageIndex)
        {
            var displayAttr = ExtensionMethods.GetAttribute<DisplayAttribute>(en, false);
            // The enum value is the only parameter given to Parse, so stringCriteria should
            // contain one "?" placeholder, for example "[Status] = ?". The node name is taken from
            // the DisplayAttribute Name.
            return new TreeListItem(displayAttr.Name, CriteriaOperator.Parse(stringCriteria, new object[] { en }), imageIndex);
        }
    }
    /// <summary>Zapewnia wirtualny węzeł TreeList</summary>
    public class TreeListItemCollection : List<TreeListItem>, TreeList.IVirtualTreeListData
    {
        /// <summary>Domyślny konstruktor.</summary>
        public TreeListItemCollection()
        {

        }
        /// <summary>Tworzy nową kolekcję z wybranych obiektów.</summary>
        /// <param name="items">Elementy do dodania.</param>
        public TreeListItemCollection(IEnumerable<TreeListItem> items): base(items)
        {

        }

        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            info.CellData = info.Node;
        }
        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            info.Children = (info.Node as TreeListItem).Children;
        }
        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            //Nie potrzebne. Pola tylko do odczytu.
        }

        /// <summary>Tworzy nowy węzeł na podstawie Enuma i dodaje go do kolekcji węzłów.</summary>
        /// <param name="stringCriteria">String tworzony na podstawie ciągu stringów znaków zdefiniowanych przez kolumny.</param>
        /// <param name="imageCollection">Kolekcja obraków.</param>
        public void AddItem<TEnum>(string stringCriteria, DevExpress.Utils.ImageCollection imageCollection, bool nameWithDescription)
        {
            // Adds one item per declared value of TEnum, in the order returned by GetEnumValues,
            // which is sorted by value.
            AddItem(stringCriteria, imageCollection, nameWithDescription, typeof(TEnum).GetEnumValues().OfType<TEnum>().ToArray());
        }
        /// <summary>Tworzy nowy węzeł na podstawie Enuma i dodaje go do kolekcji węzłów.</summary> 
        /// <param name="enums">Tablica Enumów na podstawie których ma być tworzony węzeł.</param>
        /// <param name="stringCriteria">String tworzony na podstawie ciągu stringów znaków zdefiniowanych przez kolumny.</param>
        /// <param name="imageCollection">Kolekcja obraków.</param>
        public void AddItem<TEnum>(string stringCriteria, DevExpress.Utils.ImageCollection imageCollection, bool nameWithDescription, params TEnum[] enums)
        {
            foreach (TEnum en in enums)
                AddItem(en, stringCriteria, imageCollection, nameWithDescription);
        }
        /// <summary>Tworzy nowy węzeł na podstawie Enuma i dodaje go do kolekcji węzłów.</summary>
        /// <param name="en">Obiekt na podstawie którego ma byc tworzony węzeł.</param>
        /// <param name="stringCriteria">String tworzony na podstawie ciągu stringów znaków zdefiniowanych przez kolumny.</param>
        /// <param name="imageCollection">Kolekcja obrazków.</param>
        public void AddItem<TEnum>(TEnum en, string stringCriteria, DevExpress.Utils.ImageCollection imageCollection, bool nameWithDescription)
        {
            var imageNameAttr = ExtensionMethods.GetAttribute<ImageNameExAttribute>(en, false);
            // The enum value must carry an ImageNameExAttribute whose ImageName exists in
            // imageCollection.
            AddItem(en, stringCriteria, imageCollection.Images.IndexOf(imageCollection.Images[imageNameAttr.ImageName]), nameWithDescription);
        }
        /// <summary>Tworzy nowy węzeł na podstawie Enuma i dodaje go do kolekcji węzłów.</summary>
        /// <param name="en">Obiekt na podstawie którego ma byc tworzony węzeł.</param>
        /// <param name="stringCriteria">>String tworzony na podstawie ciągu stringów znaków zdefiniowanych przez kolumny.</param>
        /// <param name="imageIndex">Indeks obrazka w imageColection.</param>
        public void AddItem<TEnum>(TEnum en, string stringCriteria, int imageIndex, bool nameWithDescription)
        {
            var item = TreeListItem.CreateItem(en, stringCriteria, imageIndex, nameWithDescription);
            Add(item);
        }

        /// <summary> Get item by name from hierarchical treelist. </summary>
        /// <param name="name"> Name of tree item. </param>
        /// <returns> TreeListItem object or null if not found item. </returns>
        public TreeListItem GetItemByName(string name)
        {
            // Searches every level of the tree. When several items share the same name, the result
            // depends on the traversal order.
            List<TreeListItem> list = Ex.TraverseAndFlatten(this, x => x.Children, y => y.Name).ToList();
            return list.Find(x => x.Name == name);
        }

        /// <summary>
        /// Depth-first pre-order walk without recursion. A parent is yielded before its children.
        /// For example, A(A1, A2), B yields A, A1, A2, B.
        /// </summary>
        public IEnumerable<TreeListItem> Flatten()
        {
            var stack = new Stack<IEnumerator<TreeListItem>>();
            stack.Push(GetEnumerator());

            while (stack.Any())
            {
                var item = stack.Pop();
                while (item.MoveNext())
                {
                    yield return item.Current;
                    if (item.Current.Children.Any())
                    {
                        // The unfinished enumerator is pushed back first, so it resumes with the
                        // next sibling once the child list is exhausted.
                        stack.Push(item);
                        stack.Push(item.Current.Children.GetEnumerator());
                        break;
                    }
                }
            }
        }
    }
    public static class Ex
    {
        /// <summary>
        /// Items are pushed in ascending order and popped in reverse, so each level comes out in
        /// descending orderby order, depth first. For example, roots "A" and "B" yield B and its
        /// whole subtree before A.
        /// </summary>
        public static IEnumerable<T> TraverseAndFlatten<T, V>(this IEnumerable<T> items, Func<T, IEnumerable<T>> nested, Func<T, V> orderby)
        {
            var stack = new Stack<T>();

            foreach (var item in items.OrderBy(orderby))
                stack.Push(item);

            while (stack.Count > 0)
            {
                T current = stack.Pop();
                yield return current;

                var children = nested(current).OrderBy(orderby);
                if (children == null)
                    continue;

                foreach (var child in children)
                    stack.Push(child);
            }
        }
    }
}
