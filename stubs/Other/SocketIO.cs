// Stand-in for the SocketIO for Unity plug-in: only the namespace, which a test screen imports and does not use.
namespace SocketIO
{
	public sealed class SocketIOMarker { }
}
