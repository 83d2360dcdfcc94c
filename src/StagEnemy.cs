/// <summary>
/// Stag species behaviour; empty, relying on AnimalEnemy for state.
/// </summary>
public class StagEnemy : AnimalEnemy
{
}
