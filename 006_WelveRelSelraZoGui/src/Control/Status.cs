/*
 * Lifecycle stages of a show and of the cluster, as one enum.
 */
namespace WelveRel.SelraZo.Gui.Control
{
	public enum Status { NewShowCreated, ShowLoaded, ShowLoadedAndIDsGenerated, ShowSaved, RevertedToSaved, ShowClosed, ClusterStarted, ClusterStopped };
}
