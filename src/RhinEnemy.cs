/// <summary>
/// Rhino behaviour with no members of its own; AnimalEnemy supplies state.
/// </summary>
public class RhinEnemy : AnimalEnemy
{
}
