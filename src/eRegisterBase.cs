/*
 * Enumerates named register bases as consecutive integers from zero, with eNone last at ten.
 */
namespace mPCIe_DIO_24s
{
    public enum eRegisterBase
    {
        eFeatureConfig,
        eEventConfig,
        eEventCount,
        eEventCounterThreshold,
        ePulseControl,
        ePulseLow,
        ePulseHigh,
        ePWML,
        ePWMH,
        eIFQConfig,
        eNone

    }
}
