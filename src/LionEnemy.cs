/// <summary>
/// Lion behaviour; empty, so it is just an AnimalEnemy.
/// </summary>
public class LionEnemy : AnimalEnemy
{
}
