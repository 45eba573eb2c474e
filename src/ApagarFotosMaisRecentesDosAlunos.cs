/*
 * Finds every student with more than one row in the Imagem table of the images database and
 * deletes all but one photo for each of them. ListarAlunosComMaisDeUmaFoto fills a shared cache
 * with those rows. ApagarFotosMaisRecentes then groups the cache by student, keeps the lowest
 * PK_Imagem and removes the others one at a time through ApagarFoto.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MilaLia.Core;
using MilaLia.Core.Shared;
using MilaLia.Core.Extensions;
using MilaLia.Core.Extensions.Data;

namespace MilaLia.Auxilio
{
    public class ApagarFotosMaisRecentesDosAlunos
    {
        #region Compositores
        public class FotoAluno
        {
            #region Propriedades
            public int Id { get; set; }

            public int AlunoId { get; set; }

            public byte[] Foto { get; set; }
            #endregion
        }
        #endregion

        #region Variáveis
        /// <summary>
        /// Holds the rows from the last listing. It is not emptied after deletions, so it still
        /// holds deleted rows until the listing runs again.
        /// </summary>
        List<FotoAluno> cache = new List<FotoAluno>();
        #endregion
        
        #region Construtor
        public ApagarFotosMaisRecentesDosAlunos(string cnnImagens)
        {
            SQL.SetConnectionString(BdItem.Imagens, cnnImagens);
        }
        #endregion
        
        #region Métodos
        public List<FotoAluno> ListarAlunosComMaisDeUmaFoto()
        {
            cache = new List<FotoAluno>();

            using (DataTable dt = SQL.Q(BdItem.Imagens, "select * from Imagem where FK_Aluno in (select FK_Aluno from Imagem group by FK_Aluno having count(*) > 1)"))
                foreach (DataRow r in dt.Rows)
                    cache.Add(new FotoAluno() {
                        Id = r.Try("PK_Imagem", 0),
                        AlunoId = r.Try("FK_Aluno", 0),
                        Foto = r.Try("Imagem", new byte[] { })
                    });

            return cache;
        }

        public void ApagarFotosMaisRecentes()
        {
            // The database is queried only when the cache is empty, so a list loaded earlier is
            // reused as it stands.
            if(cache.Count == 0)
                ListarAlunosComMaisDeUmaFoto();

            foreach (int alunoId in cache.Select(x => x.AlunoId).Distinct())
            {
                // Sorted by ascending Id, index 0 is the photo that is kept. For Ids 5, 9 and 12,
                // photo 5 stays and 9 and 12 are deleted.
                List<FotoAluno> fotos = cache.Where(x => x.AlunoId == alunoId).OrderBy(x => x.Id).ToList();

                for (int i = 1; i < fotos.Count(); i++)
                    ApagarFoto(fotos[i].Id);
            }
                       
        }

        public void ApagarFoto(int id)
        {
            SQL.X(BdItem.Imagens, "delete Imagem where PK_Imagem = " + id);
        }
        #endregion 
    }
}
