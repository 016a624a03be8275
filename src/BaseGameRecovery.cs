// Injected into the commands but used by none of them, so empty here.
public interface IBaseGameRecovery {}

public class BaseGameRecovery : IBaseGameRecovery {}
