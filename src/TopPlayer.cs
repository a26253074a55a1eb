/// <summary>
/// The top player's data held by GameManager; nothing reads or writes its members.
/// </summary>
public class TopPlayer
{
}
