/*
 * Extension methods that build DevExpress grid data columns and append them to a list. The
 * three-argument overload reuses the column name as its bound field name and delegates to the
 * four-argument overload, which creates, configures and adds the column.
 */
using System;
using System.Collections.Generic;

using DevExpress.Web.ASPxGridView;

namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class ListExtensions
    {
        public static void Add(this List<GridViewDataColumn> list, String name, String caption, Int32 visibleIndex)
        {
            Add(list, name, name, caption, visibleIndex);
        }

        public static void Add(this List<GridViewDataColumn> list, String name, String fieldName, String caption, Int32 visibleIndex)
        {
            // Checked before the column is built, so a null list throws and nothing is
            // constructed.
            if (list == null)
            {
                throw new ArgumentNullException("list", "The list you want to add to must not be null.");
            }

            GridViewDataColumn column = new GridViewDataColumn(name, caption);

            column.Name = name;
            column.FieldName = fieldName;
            column.VisibleIndex = visibleIndex;

            list.Add(column);
        }
    }
}
