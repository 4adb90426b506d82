namespace SmsService.Utils
{
    public static class Const
    {
        /// <summary>
        /// The status column of table messages; the outbox shows the member's name.
        /// </summary>
        public enum SendStatus
        {
            Aguardando = 0,
            Enviando = 1,
            Enviado = 2,
            AguardandoReenvio = 3,
            Cancelado = 4,
            Falhou = 5
        }
    }
}
