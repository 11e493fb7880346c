//Game types, as Menu.SetGameType takes them (General plays Special as Classic)
public enum Types
{
    Classic,
    Sandbox,
    Special
}
