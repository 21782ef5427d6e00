/*
 * Builds a table of all warning codes, with one row per WarningCode value. Each row holds the
 * value's number, its display name, and the category and subcategory from its
 * WarningCategoryAttribute. Opening the window registers it with the application hub before it is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Export;
using Prirodor.Libraries.Warnings;
using Common;
using Common.WPF;
using DevComponents.WPF.Controls;
using System.ComponentModel.DataAnnotations;
using Prirodor.API.Export;

namespace Prirodor.UI.Internal
{
    /// <summary>
    /// One row of the warnings table. Display names label the values, and ExportProperty
    /// identifiers name them for export.
    /// </summary>
    internal sealed class WarningLibraryItem
    {
        [ExportProperty(Identifier = "text")]
        [Display(Name = "Text")]
        public string Text { get; set; }

        [Display(Name = "Code")]
        [ExportProperty(Identifier = "code")]
        public int Code { get; set; }

        [Display(Name = "Category")]
        [ExportProperty(Identifier = "category")]
        public WarningCategory Category { get; set; }

        [Display(Name = "Subcategory")]
        [ExportProperty(Identifier = "subcategory")]
        public string Subcategory { get; set; }
    }

    public partial class WarningsLibraryWindow : WindowBase
    {
        public WarningsLibraryWindow()
        {            
            InitializeComponent();

            var list = new List<WarningLibraryItem>();                        

            foreach (WarningCode item in Enum.GetValues(typeof(WarningCode)))
            {
                // Every WarningCode member needs this attribute, because its properties are read
                // below without a null check.
                var attribute = item.GetAttribute<WarningCategoryAttribute>();

                list.Add(new WarningLibraryItem                
                {   
                    Code = (int)item,
                    Text = item.GetDisplayName(),
                    Category = attribute.Category,
                    Subcategory = attribute.Subcategory
                });
            }

            // The rows are copied to an array, so the grid shows a fixed set built once in the
            // constructor.
            _dataGrid.ItemsSource = list.ToArray();
        }

        public static void Open()
        {
            var window = new WarningsLibraryWindow();
            // The window is given to the hub before it is shown, and no Owner is set here.
            Locator.Instance.GetInstance<IAppHub>().RegisterWindow(window);
            window.Show();
        }
    }
}
