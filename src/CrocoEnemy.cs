/// <summary>
/// Crocodile behaviour; everything it has is inherited from AnimalEnemy.
/// </summary>
public class CrocoEnemy : AnimalEnemy
{
}
