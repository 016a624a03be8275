// Injected into the commands but used by none of them, so empty here.
public interface IFreeSelectRecovery {}

public class FreeSelectRecovery : IFreeSelectRecovery {}
