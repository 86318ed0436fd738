/*
 * Exercises the two attachment DAOs against MariaDB. Rows are written through the DAO, read back
 * with its filters, edited and deleted. Each test first deletes the task or reimbursement codes it
 * uses, so a rerun starts empty. Failures are not thrown but written to the ConfiguracaoDTO passed
 * in, so the steps check conf.Erro: AnexoTarefaDAO leaves it as an empty string on success, while
 * DocumentoDAO leaves it null.
 */
using System.Text;
using Xunit;
using static DAO.Tests.Torrinia.Bd;
using static DAO.Tests.ZenmeNix.MariaDb;
using SConf = Sigee.DataBase.DTO.ConfiguracaoDTO;

namespace DAO.Tests.Sigee
{
    /// <summary>
    /// AnexoTarefaDAO and DocumentoDAO of src/DAO (tasks 90101-90102, reimbursements 90111-90202).
    /// </summary>
    public class AnexoTests
    {
        [Fact]
        public void AnexoTarefaDAO_InsereListaEditaEExclui()
        {
            Executar("DELETE FROM anexostarefas WHERE CodTarefa IN (90101, 90102)");
            var dao = new AnexoTarefaDAO();
            var conf = new SConf();
            // Three attachments: two on task 90101, one of which has DBNull as DocBin, and one on
            // task 90102 under another reimbursement.
            foreach (var (nome, tarefa, bin, reembolso) in new[] { ("foto.jpg", 90101, (object)new byte[] { 1, 2, 3 }, 90111), ("nota.pdf", 90101, DBNull.Value, 90111), ("outro.doc", 90102, new byte[] { 4 }, 90112) })
                dao.Inserir(S("@CodTarefa", tarefa, "@NomeDocumento", nome, "@UrlDoc", "/a/" + nome, "@DocBin", bin, "@CodReembolso", reembolso), conf);
            Assert.Equal("", conf.Erro);

            // Sorted by CodAnexo, so insertion order decides which element is the photo and which
            // is the note.
            var daTarefa = dao.Listar(S("@CodTarefa", 90101), conf).OrderBy(a => a.CodAnexo).ToList();
            Assert.Equal(new[] { ("foto.jpg", 90101, "/a/foto.jpg"), ("nota.pdf", 90101, "/a/nota.pdf") }, daTarefa.Select(a => (a.NomeDocumento, a.CodTarefa, a.UrlDoc)));
            Assert.Equal(new byte[] { 1, 2, 3 }, daTarefa[0].DocBin);
            // A DBNull DocBin reads back as null, not as an empty array.
            Assert.Null(daTarefa[1].DocBin);
            // A 0 filters on nothing.
            Assert.Equal("outro.doc", Assert.Single(dao.Listar(S("@CodTarefa", 0, "@CodReembolso", 90112), conf)).NomeDocumento);

            // Edits the photo in place and moves it to task 90102. Once the note is deleted too,
            // task 90101 has no attachments left.
            dao.Editar(S("@CodTarefa", 90102, "@NomeDocumento", "foto2.jpg", "@UrlDoc", "/b/foto2.jpg", "@DocBin", new byte[] { 9 }, "@CodAnexo", daTarefa[0].CodAnexo), conf);
            dao.Excluir(S("@CodAnexo", daTarefa[1].CodAnexo), conf);
            Assert.Equal("", conf.Erro);
            Assert.Empty(dao.Listar(S("@CodTarefa", 90101), conf));
            var editado = dao.Listar(S("@CodTarefa", 90102), conf).Single(a => a.CodAnexo == daTarefa[0].CodAnexo);
            Assert.Equal(("foto2.jpg", "/b/foto2.jpg", 9), (editado.NomeDocumento, editado.UrlDoc, editado.DocBin.Single()));

            // Deleting the same code a second time matches no row, and the DAO reports that in
            // Erro.
            dao.Excluir(S("@CodAnexo", daTarefa[1].CodAnexo), conf);
            Assert.StartsWith("Ocorreu um erro", conf.Erro);
            // A fresh ConfiguracaoDTO, so the error checked here comes only from this edit of the
            // nonexistent code -1.
            dao.Editar(S("@CodTarefa", 1, "@NomeDocumento", "", "@UrlDoc", "", "@DocBin", DBNull.Value, "@CodAnexo", -1), conf = new SConf());
            Assert.StartsWith("Ocorreu um erro", conf.Erro);
        }

        [Fact]
        public void DocumentoDAO_InsereFiltraEDeleta()
        {
            Executar("DELETE FROM anexoreembolso WHERE CodReembolso IN (90201, 90202)");
            var dao = new DocumentoDAO();
            var conf = new SConf();
            foreach (var (reembolso, nome) in new[] { (90201, "recibo.jpg"), (90201, "nota.pdf"), (90202, "outro.pdf") })
                dao.InserirDocumentoReembolso(S("@CodReembolso", reembolso, "@NomeAnexo", nome, "@UrlAnexo", "/r/" + nome, "@AnexoBin", Encoding.UTF8.GetBytes(nome)), conf);
            Assert.Null(conf.Erro);

            // DocumentoDAO filters only when the matching Has flag is set. HasCodReembolso turns
            // on the filter by reimbursement.
            var anexos = dao.RetornarAnexosReembolso(S("@CodReembolso", 90201), new SConf { HasCodReembolso = true }).OrderBy(a => a.AnexoReembolso).ToList();
            // AnexoBin was written as the UTF-8 bytes of each name, so decoding it must give the
            // name back.
            Assert.Equal(new[] { ("recibo.jpg", 90201, "recibo.jpg"), ("nota.pdf", 90201, "nota.pdf") }, anexos.Select(a => (a.NomeAnexo, a.CodReembolso, Encoding.UTF8.GetString(a.AnexoBin))));
            int nota = anexos[1].AnexoReembolso;
            // With HasCodTipoDespesa also set, the attachment code narrows the reimbursement's two
            // rows down to the note.
            Assert.Equal("nota.pdf", Assert.Single(dao.RetornarAnexosReembolso(S("@CodReembolso", 90201, "@AnexoReembolso", nota), new SConf { HasCodReembolso = true, HasCodTipoDespesa = true })).NomeAnexo);
            // The filters combine: the note's code under reimbursement 90202 gives no row.
            Assert.Empty(dao.RetornarAnexosReembolso(S("@CodReembolso", 90202, "@AnexoReembolso", nota), new SConf { HasCodReembolso = true, HasCodTipoDespesa = true }));

            dao.DeletarAnexoReembolso(S("@AnexoReembolso", nota), conf);
            Assert.Null(conf.Erro);
            Assert.Equal("recibo.jpg", Assert.Single(dao.RetornarAnexosReembolso(S("@CodReembolso", 90201), new SConf { HasCodReembolso = true })).NomeAnexo);
            // A second delete of the same attachment finds no row and sets Erro.
            dao.DeletarAnexoReembolso(S("@AnexoReembolso", nota), conf);
            Assert.StartsWith("Ocorreu um erro", conf.Erro);
        }
    }
}
