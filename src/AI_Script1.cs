/// <summary>
/// AI_Script under the name that carsController_Script asks for on Enemy_AICar01.
/// </summary>
public class AI_Script1 : AI_Script
{
}
