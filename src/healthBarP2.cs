/// <summary>
/// Fighter 2's health bar border, with the same round marks as fighter 1's.
/// </summary>
public class healthBarP2 : healthBarP1
{
}
