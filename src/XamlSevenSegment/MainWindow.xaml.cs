using System.Windows;

namespace XamlSevenSegment
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The window holds only XAML: four characters and a colon that resize with it.
        /// </summary>
        public MainWindow()
        {
            this.InitializeComponent();
        }
    }
}
