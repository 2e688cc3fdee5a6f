/*
 * Declares a class whose only constructor is private, so no outside code can create it.
 */
namespace WMPplugin{
	public class WMPControl{
		private WMPControl(){
		}
	}
}
