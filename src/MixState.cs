/// <summary>
/// Four 32-bit words; UpdateState alters the word picked by t's low two bits, overwriting it when
/// bit 7 is set, and returns the word picked by bits 2–3.
/// </summary>
internal struct MixState
{
    internal uint StateA, StateB, StateC, StateD;

    internal MixState(uint seed)
    {
        // Each word is the previous one times the constant, wrapping modulo 2^32.
        StateA = seed *= 557916961u;
        StateB = seed *= 557916961u;
        StateC = seed *= 557916961u;
        StateD = seed *= 557916961u;
    }

    internal uint UpdateState(byte t, uint v)
    {
        if ((t & 128) == 0)
            switch (t & 3)
            {
                case 0:
                    StateA ^= v;
                    break;
                case 1:
                    StateB += v;
                    break;
                case 2:
                    StateC ^= v;
                    break;
                case 3:
                    StateD -= v;
                    break;
                default:
                    break;
            }
        else
            switch (t & 3)
            {
                case 0:
                    StateA = v;
                    break;
                case 1:
                    StateB = v;
                    break;
                case 2:
                    StateC = v;
                    break;
                case 3:
                    StateD = v;
                    break;
                default:
                    break;
            }

        switch (t >> 2 & 3)
        {
            case 0:
                return StateA;
            case 1:
                return StateB; 
            case 2:
                return StateC;
            default:
                break;
        }

        return StateD;
    }
}
