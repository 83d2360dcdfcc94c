/// <summary>
/// Rabbit species behaviour; all of it inherited from AnimalEnemy.
/// </summary>
public class RabbitEnemy : AnimalEnemy
{
}
