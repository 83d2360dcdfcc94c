/// <summary>
/// Goat species behaviour; empty, relying wholly on AnimalEnemy's state.
/// </summary>
public class GoatEnemy : AnimalEnemy
{
}
