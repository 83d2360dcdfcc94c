/// <summary>
/// Elephant behaviour with no members; state handling comes from AnimalEnemy.
/// </summary>
public class ElephantEnemy : AnimalEnemy
{
}
