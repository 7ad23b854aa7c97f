/*
 * Declares an iOS subclass of SystemTools that adds no members.
 */
namespace EVTELIX.iOS {
	public class iOSSystemTools : SystemTools {
	}
}
