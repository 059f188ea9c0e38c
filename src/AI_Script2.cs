/// <summary>
/// AI_Script under the name that carsController_Script asks for on Enemy_AICar03.
/// </summary>
public class AI_Script2 : AI_Script
{
}
