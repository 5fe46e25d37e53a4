using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanraZo.Web
{
	/// <summary>
	/// TreeView whose nodes are created as ClientTreeNode objects.
	/// </summary>
	[ToolboxData("<{0}:ClientTreeView runat=server></{0}:ClientTreeView>")]
	public class ClientTreeView : TreeView
	{
		/// <summary>
		/// Every node the tree builds itself becomes a ClientTreeNode tied to this view.
		/// </summary>
		protected override TreeNode  CreateNode()
		{
			return new ClientTreeNode(this, false);
		}				 
	}
}
