/// <summary>
/// The three ways to enter a game: create one, join one, or join at random.
/// </summary>
internal enum JoinType
{
    CreateGame,
    JoinGame,
    JoinRandomGame
}
