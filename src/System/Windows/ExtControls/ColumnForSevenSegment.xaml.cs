/*
 * Code-behind for a user control; its constructor only loads the XAML-defined content and adds no
 * logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace System.Windows.ExtControls
{
    /// <summary>
    /// Interaction logic for ColumnForSevenSegment.xaml
    /// </summary>
    public partial class ColumnForSevenSegment : UserControl
    {
        public ColumnForSevenSegment()
        {
            this.InitializeComponent();
        }
    }
}
