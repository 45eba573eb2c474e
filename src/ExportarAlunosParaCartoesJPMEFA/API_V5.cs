/*
 * Swaps in the V5 CSV layout by overriding the per-student conversion and reusing the base
 * constructor unchanged.
 */
using MilaLia.Auxilio.ExportarAlunosParaCartoesJPM;

namespace MilaLia.Auxilio.ExportarAlunosParaCartoesJPMEFA
{
    public class API_V5 : API
    {
        /// <summary>
        /// This class holds no state of its own.
        /// </summary>
        public API_V5(string cnnIdent, string cnnEFA): base(cnnIdent, cnnEFA) { }

        protected override string DadosAlunosToCSV(ExportarAlunosParaCartoesJPM.DadosAluno d)
        {
            return d.toJPM_V5_CSV();
        }
    }
}
