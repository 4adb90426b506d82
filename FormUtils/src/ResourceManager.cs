/*
 * Holds images and message strings read once from the project's resources, and maps a numeric
 * signal level to its bar image. The thirty-two signal images sit in an array indexed by level.
 * GetSignalBar falls back to the no-signal image for any level past the end of that array. The
 * device and logo images come in connected and disconnected pairs.
 */
namespace SmsService.FormUtils
{
    public class ResourceManager
    {
        /// <summary>
        /// Index equals signal level: position 0 holds sinal0 and position 31 holds sinal31, so the
        /// array length of 32 sets the cutoff that GetSignalBar checks.
        /// </summary>
        public static readonly System.Drawing.Image[] SignalBar = new System.Drawing.Image[]
        {
            Properties.Resources.sinal0,
            Properties.Resources.sinal1,
            Properties.Resources.sinal2,
            Properties.Resources.sinal3,
            Properties.Resources.sinal4,
            Properties.Resources.sinal5,
            Properties.Resources.sinal6,
            Properties.Resources.sinal7,
            Properties.Resources.sinal8,
            Properties.Resources.sinal9,
            Properties.Resources.sinal10,
            Properties.Resources.sinal11,
            Properties.Resources.sinal12,
            Properties.Resources.sinal13,
            Properties.Resources.sinal14,
            Properties.Resources.sinal15,
            Properties.Resources.sinal16,
            Properties.Resources.sinal17,
            Properties.Resources.sinal18,
            Properties.Resources.sinal19,
            Properties.Resources.sinal20,
            Properties.Resources.sinal21,
            Properties.Resources.sinal22,
            Properties.Resources.sinal23,
            Properties.Resources.sinal24,
            Properties.Resources.sinal25,
            Properties.Resources.sinal26,
            Properties.Resources.sinal27,
            Properties.Resources.sinal28,
            Properties.Resources.sinal29,
            Properties.Resources.sinal30,
            Properties.Resources.sinal31,
        };

        public static readonly System.Drawing.Image NoSignal = Properties.Resources.semsinal;
        public static readonly System.Drawing.Image ConnectedDevice = Properties.Resources.conectado;
        public static readonly System.Drawing.Image DisconnectedDevice = Properties.Resources.Desconectado;
        public static readonly System.Drawing.Image DisconnectedDeviceLogo = Properties.Resources.logo_pb;
        public static readonly System.Drawing.Image ConnectedDeviceLogo = Properties.Resources.logo_rgb;

        /// <summary>
        /// Position is the only key into these seven strings, so reordering entries changes which
        /// text each index returns.
        /// </summary>
        public static readonly string[] ErrorCelular = {
                                                            "",
                                                            "Erro: Tensão Celular",
                                                            "Ausência de SIM-card",
                                                            "Erro: Watchdog celular",
                                                            "Sem sinal mínimo",
                                                            "Comunicação serial celular",
                                                            "Pedindo PIN/PUK"
                                                        };


        public static System.Drawing.Image GetSignalBar(int signal)
        {
            // Any level of 32 or more, for example 40, gets the no-signal image instead of reading
            // past the end of the array.
            if (signal >= SignalBar.Length)
            {
                return NoSignal;
            }

            // For example, a level of 5 returns sinal5.
            return SignalBar[signal];
        }

    }
}
