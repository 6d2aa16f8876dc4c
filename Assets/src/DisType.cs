/// <summary>
/// Why a socket connection ended: a read error, or the server closing it.
/// </summary>
public enum DisType {
	Exception,
	Disconnect,
}
