// Stand-ins for namespaces that ViewModel.cs imports and does not use: Silverlight's controls, ink, animation
// and data input, and Telerik's grid view. Nothing in them is called.
namespace System.Windows.Controls { }
namespace System.Windows.Ink { }
namespace System.Windows.Media.Animation { }
namespace System.Windows.Controls.Data.Input { }
namespace Telerik.Windows.Controls.GridView { }
