using System.Runtime.CompilerServices;
using System.Windows;

// DialogBase 的默认样式在 Themes/Generic.xaml
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: InternalsVisibleTo("Product.Tests")]
