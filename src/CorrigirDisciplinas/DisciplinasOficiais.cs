/*
 * Builds and hands out a fixed, in-memory catalogue of school subjects and course units, created
 * the first time Listar is asked for it and kept in one static list for the rest of the process.
 * Listar checks that list and calls PreencheDisciplinas when it is null or empty.
 * PreencheDisciplinas puts a new list in the field and fills it with one DTO per subject, in the
 * order written. Each DTO gets a number and three strings: the full name, in Portuguese and later
 * in Spanish, and two shorter forms. Callers share the one list object, so a change made through
 * any reference is seen by every later caller, and an emptied list is rebuilt on the next call.
 */
using System;
using System.Collections.Generic;

namespace MilaLia.Auxilio.CorrigirDisciplinas
{
    /// <summary>
    /// Every member is static: the cached list is a static field and both methods are static, so
    /// callers go through the type name and no instance ever holds state. It has no access modifier
    /// and is top-level, so it is internal to its assembly.
    /// </summary>
    class DisciplinasOficiais
    {
        /// <summary>
        /// Shared catalogue cache for the whole process, private by default. It starts as null and
        /// is assigned only inside PreencheDisciplinas. Listar hands the same object to every
        /// caller, so anything one caller adds, removes or reorders is exactly what the next caller
        /// sees, until an empty list causes a rebuild.
        /// </summary>
        static List<DTO> Disciplinas;

        /// <summary>
        /// Returns the catalogue, building it only when needed. The first call, or the first call
        /// after the list has been emptied, pays for every Add in PreencheDisciplinas; later calls
        /// only test the field and return it. An entry's number is not its position: numbers 1 to
        /// 58 sit at indexes 0 to 57, but 60 sits at index 58 because no entry uses 59. Later gaps
        /// widen that offset, and near the end one entry is out of numeric order, so finding an
        /// entry by number means searching the list rather than indexing into it.
        /// </summary>
        public static List<DTO> Listar()
        {
            // Covers two states: null before the first fill, and a list some caller has cleared
            // through the shared reference. The || short-circuits, so Count is never read while
            // the field is null. A list that still holds even one entry is returned as it is, so a
            // caller that removes all entries but one leaves a one-entry catalogue for every
            // caller after it, with no rebuild.
            if (DisciplinasOficiais.Disciplinas == null || DisciplinasOficiais.Disciplinas.Count == 0)
            {
                // A rebuild puts a new list in the field. A caller that emptied the old list keeps
                // its reference to that empty list, while every later call to Listar gets the
                // newly filled one, so two callers can end up holding different list objects.
                PreencheDisciplinas();
            }

            // Returns the field's own reference, not a copy, so no list is allocated per call and
            // the caller can change the shared catalogue in place.
            return DisciplinasOficiais.Disciplinas;
        }

        /// <summary>
        /// Builds the entire catalogue from literals in one pass. It always starts from a new list,
        /// so calling it again replaces the previous object instead of appending duplicates to it.
        /// Callers see entries in exactly the order of the Add calls below; nothing sorts them or
        /// checks that numbers, full names or short forms are unique. Each DTO receives the number
        /// first, then the full name, then two shorter forms whose spelling and punctuation change
        /// from one block of entries to the next.
        /// </summary>
        private static void PreencheDisciplinas()
        {
            // The field is replaced before any entry is added, so during the fill it already
            // points at a list that is still growing; only after the last Add does it hold the
            // whole catalogue.
            DisciplinasOficiais.Disciplinas = new List<DTO>();

            // Numbers 1 to 3 are broad areas whose two short forms are the same undotted acronym
            // written twice, unlike most later blocks, where the two forms differ at least in
            // punctuation.
            DisciplinasOficiais.Disciplinas.Add(new DTO(1, "Área de Formação Pessoal e Social", "AFPS", "AFPS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(2, "Área de Expressão e Comunicação", "AEC", "AEC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(3, "Área de Estudo e Conhecimento do Meio", "AECM", "AECM"));

            // Numbers 4 to 8: the second string is a mixed-case contraction such as LPort and the
            // third an upper-case form with dots, such as L.POR. The two forms never coincide
            // here, so code that matches on a short form has to choose which field it reads.
            DisciplinasOficiais.Disciplinas.Add(new DTO(4, "Língua Portuguesa", "LPort", "L.POR"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(5, "Matemática", "Mat", "MATEM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(6, "Estudo do Meio", "EstMeio", "E.MEIO"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(7, "Expressões Artísticas", "EArt", "E.ART"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(8, "Expressão Físico-Motora", "EFisicoMot", "E.F.M"));

            // Numbers 9 to 11 keep that split, but the third form carries spaces after the dots
            // (A. PROJ, E. ACOMP.), so trimming or collapsing spaces before a comparison changes
            // what these match.
            DisciplinasOficiais.Disciplinas.Add(new DTO(9, "Área de Projeto", "AProj", "A. PROJ"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(10, "Estudo Acompanhado", "EAcomp", "E. ACOMP."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(11, "Formação Cívica", "FCivica", "F. CIVIC"));

            // Numbers 12 to 23 mostly give a short word ending in a dot as the second form and the
            // same word without the dot as the third, for example ING. and ING. Entries 12 and 17
            // to 20 build their two forms differently, e.g. Cient. Natur. against C.NAT for 17.
            DisciplinasOficiais.Disciplinas.Add(new DTO(12, "Educação Moral e Religiosa", "EMoralRel", "E.M.R."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(13, "Inglês", "ING.", "ING"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(14, "Francês", "FRAN.", "FRAN"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(15, "Alemão", "ALEM.", "ALE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(16, "Espanhol", "ESP.", "ESP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(17, "Ciências da Natureza", "Cient. Natur.", "C.NAT"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(18, "Educação Visual e Tecnológica", "Edu. Visu. Tecn.", "E.V.T"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(19, "Educação Musical", "Edu. Mus.", "E.MUS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(20, "Educação Física", "Edu. Física", "E.FIS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(21, "Natação", "NAT.", "NAT"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(22, "Xadrez", "XAD.", "XAD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(23, "Desenvolvimento Pessoal e Social", "DPS.", "DPS"));

            // Numbers 24 to 40 return to the trailing-dot pattern: the third form is usually the
            // second with its final dot removed, and in some entries with a hyphen removed as
            // well, as with INV-MUL. and INVMUL for 37. Similar names recur here, 24 and 36 both
            // combining history and geography, so the full name and number, not an abbreviation,
            // tell them apart.
            DisciplinasOficiais.Disciplinas.Add(new DTO(24, "História da Geografia Portuguesa", "HGP.", "HGP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(25, "Religião Moral Católica", "RMC.", "RMC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(26, "Religião Moral (Outras)", "RM-O.", "RM-O"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(27, "Estudos Sociais", "E-SO.", "E-SO"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(28, "Ciências", "CIEN.", "CIEN"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(29, "História", "HIST.", "HIST"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(30, "Geografia", "GEO.", "GEO"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(31, "Ciências Naturais", "C-NAT.", "C-NAT"));
            // Number 32's third form FQ is also the third form of 431 further down, while 754 uses
            // F.Q. for both of its forms, so the same letters appear under several physics and
            // chemistry entries.
            DisciplinasOficiais.Disciplinas.Add(new DTO(32, "Físico-Química", "F-Q.", "FQ"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(33, "Educação Visual", "ED-VI.", "ED-VI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(34, "Educação Tecnológica", "ED-TEC.", "ED-TEC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(35, "Expressões e Formação Cívica", "EX-FC.", "EX-FC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(36, "História e Geografia de Portugal", "HISTGP.", "HISTGP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(37, "Investigação e Apoio Multidisciplinar", "INV-MUL.", "INVMUL"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(38, "Meio Físico e Social", "MEIO-FS.", "MEIOFS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(39, "Expressão Dramática", "EXP-DRM.", "EXPDRM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(40, "Formação Pessoal e Social", "F-PESOC.", "FPESOC"));

            // From number 41 the usual shape is dotted initials in the second form and the same
            // letters undotted in the third, for example L.A.C.M. and LACM. Short forms start
            // repeating across subjects here: number 53 uses M. and M, and the next block gives
            // exactly that pair to number 60 for an unrelated subject.
            DisciplinasOficiais.Disciplinas.Add(new DTO(41, "Área Vocacional", "A-VOC.", "AVOC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(42, "Ciências Físicas e Naturais", "C-FN.", "CFN"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(43, "História e Geografia", "H-GEO.", "H-GEO"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(44, "Área Profissionalizante", "A-PROF.", "A-PROF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(45, "Linguagem, Aritmética e Conhecimento do Meio", "L.A.C.M.", "LACM"));
            // Number 46 breaks the dotted pattern: its second form is a row of spaced word stubs,
            // Int Tec Inf Com, while the third is the plain acronym ITIC.
            DisciplinasOficiais.Disciplinas.Add(new DTO(46, "Introdução às Tecnologias da Informação e Comunicação", "Int Tec Inf Com", "ITIC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(47, "Formação Musical", "F.M.", "FM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(48, "Prática Instrumental", "P.I.", "PI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(49, "Classe de Conjunto", "C.C.", "CC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(50, "Iniciação à Prática Vocal", "I.P.V.", "IPV"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(51, "Prática Vocal", "P.V.", "PV"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(52, "Técnicas de Dança", "T.D.", "TD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(53, "Música", "M.", "M"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(54, "Expressão Criativa", "E.C.", "EC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(55, "Práticas Complementares de Dança", "P.C.D.", "PCD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(56, "Instrumento", "I.", "I"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(57, "Técnicas de Dança Clássica", "T.D.C.", "TDC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(58, "Danças Tradicionais", "D.T.", "DT"));

            // Number 59 is unused, so this block starts at 60 and every later entry sits one index
            // further below its number than before: 1 was at index 0, 60 is at index 58. Numbers
            // 62 to 64 have second forms without a final dot, such as T.D.M, which matters to
            // anything comparing forms character by character or expecting dotted forms to end in
            // a dot.
            DisciplinasOficiais.Disciplinas.Add(new DTO(60, "Musculação", "M.", "M"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(61, "Reportório Clássico", "R.C.", "RC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(62, "Técnicas de Dança Moderna", "T.D.M", "TDM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(63, "Práticas Complementares de Música", "P.C.M", "PCM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(64, "Notação e Análise de Movimento", "N.A.M", "NAM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(65, "Matemática Aplicada", "Mat.A.", "MA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(66, "Ciências Básicas", "C.B.", "CB"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(67, "Artes Visuais", "A.V.", "AV"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(68, "Actividades Económicas", "A.E.", "AE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(69, "Desenho", "D.", "D"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(70, "Psicologia", "P.", "P"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(71, "Tecnologias de Informação e Comunicação", "T.I.C.", "TIC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(72, "Cidadania e Mundo Actual", "C.M.A.", "CMA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(73, "Higiene, Saúde e Segurança no Trabalho", "H.S.S.T.", "HSST"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(74, "Cuidados Humanos e de Saúde Básicos", "C.H.S.B.", "CHSB"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(75, "Higienização e Conforto", "H.C.", "HC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(76, "Nutrição e Confecção de Refeições", "N.C.R.", "NCR"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(77, "Gestão do Comportamento", "G.C.", "GC"));

            // Number 78 is unused too, so the offset grows again: 79 sits at index 76. This long
            // block, up to 166, holds lengthy module names whose short forms are the initials of
            // their main words, dotted and then undotted, which makes some of them long, e.g.
            // V.D.M.M.S.I.A.S. for 87.
            DisciplinasOficiais.Disciplinas.Add(new DTO(79, "Instalações Eléctricas de Iluminação e Climatização", "I.E.I.C.", "IEIC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(80, "Instalações Eléctricas de Força Motriz", "I.E.F.M.", "IEFM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(81, "Projectos, Instalações e Conservação de Infra-Estruturas e Telecomunicações em Edifícios", "P.I.C.I.T.E.", "PICITE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(82, "Instalação e Configuração de Equipamentos Informáticos", "I.C.E.I.", "ICEI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(83, "Diagnóstico de Reparação de Avarias nos Equipamentos Informáticos", "D.R.A.E.I.", "DRAEI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(84, "Planeamento e Execução da Manutenção de Equipamentos Informáticos", "P.E.M.E.I.", "PEMEI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(85, "Verificação, Diagnóstico e Manutenção de Sistemas Eléctricos/Electrónicos", "V.D.M.S.E.", "VDMSE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(86, "Verificação, Diagnóstico e Manutenção de Sistemas Mecânicos", "V.D.M.S.M.", "VDMSM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(87, "Verificação, Diagnóstico e Manutenção de Motores, Sistemas de Ignição, Alimentação e Sobrealimentação", "V.D.M.M.S.I.A.S.", "VDMMSIAS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(88, "Desempanagem, Reboque e Lavagem de Veículos", "D.R.L.V.", "DRLV"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(89, "Acompanhamento de Crianças", "A.C.", "AC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(90, "Assistência a Crianças no Domicilio", "A.C.D.", "ACD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(91, "Abordagem Sociofamiliar e Actividades de Tempos Livres", "A.S.A.T.L.", "ASATL"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(92, "Acompanhamento em Creches e Jardins de Infância", "A.C.J.I.", "ACJI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(93, "Arranjos Florais Simples", "A.F.S.", "AFS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(94, "Arranjos e Adornos Florais para Cerimónias", "A.A.F.C.", "AAFC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(95, "Decorações de Espaços Interiores e Exteriores", "D.E.I.E.", "DEIE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(96, "Logística e Armazenagem - Organização do Armazém", "L.A.O.A.", "LAOA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(97, "Recepção e Armazenagem da Mercadoria", "R.A.M.", "RAM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(98, "Operações de Suporte e de Manutenção", "O.S.M.", "OSM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(99, "Operações de Preparação de Mercadoria e Expedição de Encomendas", "O.P.M.E.E.", "OPMEE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(100, "Instalação e Manutenção de Computadores", "I.M.C.", "IMC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(101, "Aplicações Informáticas de Escritório", "A.I.E.", "AIE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(102, "Sistemas de Gestão de Bases de Dados", "S.G.B.D.", "SGBD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(103, "Instalação e Configuração de Computadores em Redes Locais e à Rede Internet", "I.C.C.R.L.R.I.", "ICCRLRI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(104, "Stocks e Merchandising", "S.M.", "SM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(105, "Técnicas de Atendimento", "T.A.", "TA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(106, "Serviço Pós-Venda", "S.P.V.", "SPV"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(107, "Procedimentos Administrativos no Contexto Comercial", "P.A.C.C.", "PACC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(108, "Composição de Trabalhos Gráficos Comerciais", "C.T.G.C.", "CTGC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(109, "Paginação Gráfica", "P.G.", "PG"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(110, "Tratamento de Imagem Digital", "T.I.D.", "TID"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(111, "Elaboração de Imagem Vectorial", "E.I.V.", "EIV"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(112, "Trabalhos Oficiais de Bancada - Serralharia", "T.O.B.S.", "TOBS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(113, "Maquinagem de Peças e Montagem de Conjuntos Mecânicos", "M.P.M.C.M.", "MPMCM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(114, "Montagem e Ajustagem de Conjuntos Mecânicos", "M.A.C.M.", "MACM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(115, "Atendimento e Cuidado do Cabelo", "A.C.C.", "ACC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(116, "Técnicas de Coloração e Forma do Cabelo", "T.C.F.C.", "TCFC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(117, "Cuidados e Estética do Cabelo de Senhora", "C.E.C.S.", "CECS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(118, "Cuidados e Estética do Cabelo de Homem", "C.E.C.H.", "CECH"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(119, "Manutenção de Equipamentos e Instalações Simples", "M.E.I.S.", "MEIS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(120, "Ensaio de Circuitos Electrónicos Simples", "E.C.E.S.", "ECES"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(121, "Instalação e Manutenção de Equipamentos Electrónicos Simples", "I.M.E.E.S.", "IMEES"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(122, "Instalação, Manutenção e Reparação de Equipamentos e Sistemas Simples de Electrónica Industrial", "I.M.R.E.S.S.E.I.", "IMRESSEI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(123, "Instalação, Manutenção e Reparação de Equipamentos e Sistemas Simples de Telecomunicações", "I.M.R.E.S.S.T.", "IMRESST"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(124, "Instalação, Manutenção e Reparação de Equipamentos e Sistemas Simples de Instrumentação, Controlo e Telemanutenção", "I.M.R.E.S.S.I.C.T.", "IMRESSICT"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(125, "Instalação, Manutenção e Reparação de Equipamentos e Sistemas Simples de Computadores", "I.M.R.E.S.S.C.", "IMRESSC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(126, "Instalação, Manutenção e Reparação de Equipamentos e Sistemas Simples de Domótica", "I.M.R.E.S.S.D.", "IMRESSD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(127, "Montagem e Ajustagem de Moldes, Cunhos e Cortantes", "M.A.M.C.C.", "MAMCC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(128, "Instalação, Reparação e Manutenção de Equipamentos", "I.R.M.E.", "IRME"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(129, "Tecnologias de Base", "T.B.", "TB"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(130, "Técnicas de Extinção a Incêndios", "T.E.I.", "TEI"));
            // Number 131 uses T.S.S. and TSS, the same pair that number 348 uses later for a
            // different subject, so either form alone points at two entries.
            DisciplinasOficiais.Disciplinas.Add(new DTO(131, "Técnicas de Socorro e Salvamento", "T.S.S.", "TSS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(132, "Organização do Serviço de Cozinha e Confecção de Ementas para Restauração Colectiva", "O.S.C.C.E.R.C.", "OSCCERC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(133, "Confecção de Ementas Tradicionais Portuguesas", "C.E.T.P.", "CETP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(134, "Confecção de Ementas Internacionais", "C.E.I.", "CEI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(135, "Serviço de Cafetaria, Balcão e Mesa na Restauração", "S.C.B.M.R.", "SCBMR"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(136, "Serviço de Mesa e Bar na Restauração e Hotelaria", "S.M.B.R.H.", "SMBRH"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(137, "Serviços Especiais de Mesa", "S.E.M.", "SEM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(138, "Verificação, Diagnóstico e Reparação de Sistemas de Travagem, Direcção, Suspensão e rodas", "V.D.R.S.T.D.S.R.", "VDRSTDSR"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(139, "Verificação, Diagnóstico e Reparação de Sistemas de Transmissão e Motores", "V.D.R.S.T.M.", "VDRSTM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(140, "Electricidade/Electrónica, Verificação e Diagnóstico de Sistemas de Carga e Arranque", "E.V.D.S.C.A.", "EVDSCA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(141, "Verificação, Diagnóstico e Reparação de Sistemas de Ignição, Alimentação, Sobrealimentação e Antipoluição", "V.D.R.S.I.A.S.A.", "VDRSIASA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(142, "Organização do Serviço e Elaboração de Produtos de Pastelaria e Panificação", "O.S.E.P.P.P.", "OSEPPP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(143, "Elaboração de Produtos de Pastelaria e Panificação", "E.P.P.P.", "EPPP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(144, "Pastelaria Decorativa e Pães Especiais", "P.D.P.E.", "PDPE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(145, "Correspondência Comercial e Arquivo", "C.C.A.", "CCA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(146, "Atendimento e Documentação", "A.D.", "AD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(147, "Rotinas de Contabilidade e Informática", "R.C.I.", "RCI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(148, "Técnicas Simples de Olaria", "T.S.O.", "TSO"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(149, "Peças de Olaria Tradicional", "P.O.T.", "POT"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(150, "Peças de Olaria Criativa", "P.O.C.", "POC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(151, "Serviço de Bar na Restauração", "S.B.R.", "SBR"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(152, "Cafetaria e Serviços Especiais na Restauração e Hotelaria", "C.S.E.R.H.", "CSERH"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(153, "Serviço de Bebidas na Restauração e Hotelaria", "S.B.R.H.", "SBRH"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(154, "Trabalhos de Bancada e Máquinas Ferramenta", "T.B.M.F.", "TBMF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(155, "Maquinagem de Peças em Tornos e Fresadoras", "M.P.T.F.", "MPTF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(156, "Maquinagem de Conjuntos em Tornos e Fresadoras", "M.C.T.F.", "MCTF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(157, "Maquinagem de Peças com Dispositivos Auxiliares/Torneamento, Fresagem e Rectificação CNC", "M.P.D.A.T.F.R.", "MPDATFRC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(158, "Maquinação em Máquinas Ferramenta CNC", "M.M.F.C.", "MMFC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(159, "Instalações de Baixa Tensão de Órgãos de Protecção e de Instrumentos de Medida", "I.B.T.O.P.I.M.", "IBTOPIM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(160, "Automação - Instalação, Montagem e Ensaio", "A.I.M.E.", "AIMS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(161, "Equipamentos Electromecânicos e Electrónicos", "E.E.E.", "EEE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(162, "Controlo e Sinalização - Instalação e Ensaio", "C.S.I.E.", "CSIE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(163, "Manutenção de Sistemas Eléctricos, Electromecânicos e Electrónicos", "M.S.E.E.E.", "MSEEE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(164, "Manutenção de Jardins e Relvados", "M.J.R.", "MJR"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(165, "Infra-Estruturas Básicas e Paisagísticas de Jardins", "I.B.P.J.", "IBPJ"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(166, "Instalação de Jardins e Relvados", "I.J.R.", "IJR"));

            // Numbers 167 to 171 are short names with a trailing-dot second form, except 171,
            // whose second form EXP.A has its dot in the middle. The third form of 169, EXP, is a
            // prefix of 171's EXPA, so prefix matching on short forms can hit more than one
            // subject.
            DisciplinasOficiais.Disciplinas.Add(new DTO(167, "Área de Conhecimento do Mundo", "A.C.M.", "ACM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(168, "Português", "PORT.", "PORT"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(169, "Expressões", "EXP.", "EXP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(170, "Cidadania", "CID.", "CID"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(171, "Expressão Artística", "EXP.A", "EXPA"));

            // Numbers 172 to 175 keep lower-case letters in both short forms (F.Sc. and FSc),
            // unlike the all-capital forms around them, so a case-sensitive comparison against
            // upper-cased input would not find these.
            DisciplinasOficiais.Disciplinas.Add(new DTO(172, "Área de Projecto Formativo", "A.P.F.", "APF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(173, "Formação Sociocultural", "F.Sc.", "FSc"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(174, "Formação Tecnológica", "F.Tec.", "FTec"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(175, "Formação Prática", "F.Pra.", "FPra"));

            // Numbers 176 to 183 use dotted and undotted initials. Number 180's T.S.M. and TSM is
            // repeated by 388 for another subject, and 183 reduces to the single letter R.
            DisciplinasOficiais.Disciplinas.Add(new DTO(176, "Fotografia - Princípios Teórico-Práticos", "F.P.T.P.", "FPTP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(177, "Técnicas Fotográficas - Revelação e Impressão", "T.F.R.I.", "TFRI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(178, "Técnicas Fotográficas - Fotografia Digital e de Estúdio", "T.F.F.D.E.", "TFFDE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(179, "Produção e Exposição de Fotografias", "P.E.F.", "PEF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(180, "Trabalhos Simples em Madeira", "T.S.M.", "TSM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(181, "Técnicas Simples de Carpintaria", "T.S.C.", "TSC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(182, "Portas e Janelas com Aro e Assentamentos", "P.J.A.A.", "PJAA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(183, "Revestimentos", "R.", "R"));

            // Number 184 is unused, so this block begins at 185. In these five entries the dotted
            // form often comes third (Bio and then B. for 187), and for 185 both short forms are
            // the identical string Filo., trailing dot included.
            DisciplinasOficiais.Disciplinas.Add(new DTO(185, "Filosofia", "Filo.", "Filo."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(186, "Física e Química A", "F.Q.A", "FQ.A"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(187, "Biologia", "Bio", "B."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(188, "Geologia", "Geo", "G."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(189, "Geometria Descritiva A", "Geo. Desc. A", "G.D.A"));

            // Numbers 190 to 201 keep a short word as the second form and a dotted letter form as
            // the third, e.g. Antro. and A. for 192. Several forms here are one or two characters,
            // such as F, Q, D and G, and 196 uses D. with D, the pair number 69 already has.
            DisciplinasOficiais.Disciplinas.Add(new DTO(190, "Física", "F.", "F"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(191, "Química", "Q.", "Q"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(192, "Antropologia", "Antro.", "A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(193, "Aplicações Informáticas B", "Aplic. Infor. B", "A.I.B"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(194, "Ciência Política", "C.P.", "CP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(195, "Clássicos da Literatura", "C.Lit.", "C.L."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(196, "Direito", "D.", "D"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(197, "Economia C", "Eco. C", "E.C"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(198, "Filosofia A", "Fil.A", "F.A"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(199, "Geografia C", "Geo. C", "G.C"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(200, "Grego", "G.", "G"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(201, "Psicologia B", "Psi. B", "P.B"));

            // Numbers 202 to 207: second forms are spaced and undotted (ECON A) and third forms
            // add dots (ECON. A). The trailing letter in names such as Matemática A is kept in
            // both forms, and it is the only part separating these from the B and C variants
            // listed later.
            DisciplinasOficiais.Disciplinas.Add(new DTO(202, "Matemática A", "Mat. A", "M.A"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(203, "Biologia e Geologia", "Bio. Geo.", "B.G."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(204, "Economia A", "ECON A", "ECON. A"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(205, "Geografia A", "GEOG A", "GEOGR. A"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(206, "História B", "HIST B", "HIST. B"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(207, "Sociologia", "SOCIO", "SOCIO."));

            // Numbers 208 to 211 follow the same shape. For 211 both forms are the single acronym
            // MACS, so only its name and number separate it from other mathematics entries such as
            // 202 and 215.
            DisciplinasOficiais.Disciplinas.Add(new DTO(208, "História A", "HIST A", "HIST. A"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(209, "Latim A", "LAT A", "LATIM A"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(210, "Literatura Portuguesa", "LIT P", "LIT.P"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(211, "Matemática Aplicada às Ciências Sociais", "MACS", "MACS"));

            // Numbers 212 and 213. Number 213 reverses the usual placement of dots for this
            // stretch, giving the bare acronym LLP second and the dotted L.L.P. third.
            DisciplinasOficiais.Disciplinas.Add(new DTO(212, "Latim B", "LAT B", "LATIM B"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(213, "Literaturas de Língua Portuguesa", "LLP", "L.L.P."));

            // Numbers 214 and 215 are lettered variants of subjects that also appear as 261 and
            // 202, Desenho B and Matemática A; the trailing letter, kept in both short forms after
            // a space, is what separates them.
            DisciplinasOficiais.Disciplinas.Add(new DTO(214, "Desenho A", "DES A", "DES. A"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(215, "Matemática B", "MAT B", "MAT. B"));

            // Numbers 216 to 218 give a bare acronym followed by its dotted form; 218 keeps the
            // variant letter B after a space in both forms, matching the naming of 267 later.
            DisciplinasOficiais.Disciplinas.Add(new DTO(216, "História da Cultura e das Artes", "HCA", "H.C.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(217, "Oficina de Artes", "OA", "O.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(218, "Oficina Multimédia B", "OM B", "O.M. B"));

            // Numbers 219 and 220. Number 220's second form TIC is the third form of number 71,
            // and 220's third form T.I.C. is 71's second form, so the same text belongs to
            // different subjects depending on which field is read.
            DisciplinasOficiais.Disciplinas.Add(new DTO(219, "Materiais e Tecnologias", "MT", "M.T."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(220, "Tecnologias da Informação e da Comunicação", "TIC", "T.I.C."));

            // Numbers 221 to 228. For 223 to 225 both short forms are the same dotted string, and
            // 228's forms contain the accented capital in ESTÁG, so code that upper-cases or
            // strips accents before comparing changes what matches here.
            DisciplinasOficiais.Disciplinas.Add(new DTO(221, "Geografia B", "GEOGR B", "GEOGR. B"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(222, "Ecologia", "ECOL", "ECOL."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(223, "Sistemas de Informação Aplicada", "S.I.A.", "S.I.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(224, "Técnicas de Ordenamento do Território", "T.O.T.", "T.O.T."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(225, "Sistemas de Informação Geográfica", "S.I.G.", "S.I.G."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(226, "Espaços Naturais e Educação Ambiental", "ENEA", "ENEA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(227, "Projecto Tecnológico", "P.T.", "P.T."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(228, "Estágio", "ESTÁG", "ESTÁG"));

            // Numbers 229 to 235. Most give a bare acronym then a dotted one, but 234 and 235 keep
            // lower-case syllables (P Ani S, P. Apo. S.). The plain initials of both names would
            // give PAS, the acronym that 233 uses.
            DisciplinasOficiais.Disciplinas.Add(new DTO(229, "Psicologia A", "PSIC A", "PSIC. A"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(230, "História C", "HIST C", "HIST. C"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(231, "Saúde e Socorrismo", "SS", "S.S."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(232, "Técnicas de Expressão e Comunicação", "TEC", "T.E.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(233, "Praticas de Acção Social", "PAS", "P.A.S."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(234, "Práticas de Animação Sociocultural", "P Ani S", "P. Ani. S."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(235, "Práticas de Apoio Social", "P Apo S", "P. Apo. S."));

            // Numbers 236 to 240, five acronyms with their dotted forms; 238 to 240 all start with
            // P and differ only in the last two letters, e.g. PDR against PDD.
            DisciplinasOficiais.Disciplinas.Add(new DTO(236, "Biologia Humana", "BH", "B.H."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(237, "Organização e Desenvolvimento Desportivo", "ODD", "O.D.D."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(238, "Práticas Desportivas e Recreativas", "PDR", "P.D.R."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(239, "Práticas de Dinamização Desportiva", "PDD", "P.D.D."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(240, "Práticas de Organização Desportiva", "POD", "P.O.D."));

            // Numbers 241 to 247. Number 242 uses TC and T.C., the same pair 278 uses later, and
            // 243 uses DC with D.C., while 372 has those same letters with the dotted form first,
            // so short forms here are not usable as keys.
            DisciplinasOficiais.Disciplinas.Add(new DTO(241, "Física Química B", "FQ B", "F.Q. B"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(242, "Tecnologias de Construção", "TC", "T.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(243, "Desenho de Construção", "DC", "D.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(244, "Práticas de Construção", "PC", "P.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(245, "Computação Gráfica e Orçamentação", "CGO", "C.G.O."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(246, "Planeamento e Condução de Obra", "PCO", "P.C.O."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(247, "Prevenção e Segurança na Construção", "PSC", "P.S.C."));

            // Numbers 248 to 253. Number 252 keeps a space inside both forms, and 253's third form
            // TELECT adds a letter to its second form TELEC rather than only adding dots.
            DisciplinasOficiais.Disciplinas.Add(new DTO(248, "Sistemas Analógicos e Digitais", "SAD", "S.A.D."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(249, "Práticas Laboratoriais de Electrotecnia/Electrónica", "PLEE", "P.L.E.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(250, "Aplicações Tecnológicas de Electrotecnia/Electrónica", "ATEE", "A.T.E.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(251, "Práticas de Instalações Eléctricas", "PIE", "P.I.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(252, "Práticas de Electrónica", "P ELEC", "P. ELEC."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(253, "Telecomunicações", "TELEC", "TELECT"));

            // Numbers 254 to 258. Number 257's third form ends without a final dot (T.G.B.D),
            // unlike its neighbours, so a match that expects every dotted form to end in a dot
            // misses it.
            DisciplinasOficiais.Disciplinas.Add(new DTO(254, "Tecnologias Informáticas", "TI", "T.I."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(255, "Bases de Programação", "BP", "B.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(256, "Aplicações Informáticas A", "AI A", "A.I. A"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(257, "Técnicas de Gestão de Base de Dados", "TGBD", "T.G.B.D"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(258, "Planeamento, Montagem e Manutenção de Redes e Equipamentos informáticos", "PMMEI", "P.M.M.E.I."));

            // Numbers 259 to 265. Number 260 has the identical forms G.D. B, and 264's pair ODM
            // and O.D.M. is repeated exactly by 269 in the next block for a different subject.
            DisciplinasOficiais.Disciplinas.Add(new DTO(259, "História das Artes", "HA", "H.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(260, "Geometria Descritiva B", "G.D. B", "G.D. B"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(261, "Desenho B", "DES B", "DES. B"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(262, "Tecnologias do Equipamento", "T.EQUI", "T.EQUI."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(263, "Oficina de Design de Equipamento", "ODE", "O.D.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(264, "Oficina de Design de Mobiliário", "ODM", "O.D.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(265, "Oficina de Design Cerâmico", "ODC", "O.D.C."));

            // Numbers 266 to 271. Number 266's TM with T.M. is the pair 279 uses, and 269 repeats
            // 264's ODM pair, so looking an entry up by short form can return more than one
            // subject.
            DisciplinasOficiais.Disciplinas.Add(new DTO(266, "Tecnologias do Multimédia", "TM", "T.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(267, "Oficina de Multimédia A", "OM A", "O.M. A"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(268, "Oficina de Animação e Multimédia", "OAM", "O.A.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(269, "Oficina de Design Multimédia", "ODM", "O.D.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(270, "Economia B", "ECON B", "ECON. B"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(271, "Organização e Gestão Empresarial", "OGE", "O.G.E."));

            // Numbers 272 to 281. Number 278 repeats 242's TC pair and 279 repeats 266's TM pair;
            // 281 puts a slash inside both forms (A.E./C. and AE/C), which matters to any code
            // that splits short forms on slashes.
            DisciplinasOficiais.Disciplinas.Add(new DTO(272, "Contabilidade", "CONT", "CONT."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(273, "Técnicas Administrativas", "T.ADM", "T.ADM."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(274, "Práticas de Contabilidade e Gestão", "PCG", "P.C.G."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(275, "Práticas de Secretariado", "P.SEC", "P.SEC."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(276, "Introdução ao Marketing", "IM", "I.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(277, "Comércio e Distribuição", "CD", "C.D."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(278, "Técnicas Comerciais", "TC", "T.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(279, "Técnicas de Marketing", "TM", "T.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(280, "Técnicas de Vendas", "TV", "T.V."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(281, "Área de Expressão/Comunicação", "A.E./C.", "AE/C"));

            // Dance subjects. Several third forms recur across the catalogue: TDC belongs to 302
            // and 306 here as well as to 57 and 503, and RC for 299 is also the third form of 61
            // and 385, so only the number or full name tells such entries apart.
            DisciplinasOficiais.Disciplinas.Add(new DTO(282, "Composição/ Análise Movimento", "C.A.Movi.", "CAM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(283, "Criação Coreográfica", "C.Coreo.", "CC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(284, "Dança Criativa", "D.Criativa", "DC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(285, "Elementos de Produção", "E.Produção", "EP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(286, "História da Dança", "H.Dança", "HD"));
            // No entry uses 287 to 296, so 297 directly follows 286 and the offset between a
            // number and its index jumps by ten at this point.
            DisciplinasOficiais.Disciplinas.Add(new DTO(297, "Oficina Coreográfica", "O.Coreo.", "OC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(298, "Pas de Deux", "P.Deux", "PD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(299, "Repertório Clássico", "R.Clássico", "RC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(300, "Repertório Moderno", "R.Moderno", "RM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(301, "Seminários (Dança de Carácter/Sapateado/Danças Históricas)", "Seminários", "S"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(302, "Técnica de Dança Clássica", "T.D.Clássica", "TDC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(303, "Técnica de Dança Clássica + variações", "T.D.Cláss + var.", "TDC+V"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(304, "Técnica de Dança Moderna", "T.D.Moderna", "TDM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(305, "Técnica de Dança Moderna + variações", "T.D.Mod. + var.", "TDM+V"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(306, "Técnicas de Dança Contemporânea", "T.D.Contemp.", "TDC"));

            // Numbers 307 to 334, music subjects. The first two begin with a digit followed by the
            // ordinal sign º, a non-ASCII character, so these forms need the same text encoding as
            // the rest of the data when stored or compared. Number 316 uses the word Coro
            // unchanged in all three strings.
            DisciplinasOficiais.Disciplinas.Add(new DTO(307, "2º Instrumento", "2ºInst", "2ºI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(308, "3º Instrumento", "3ºInst", "3ºI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(309, "Acompanhamento e Improvisão", "A.Imp.", "AI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(310, "Acústica e Organologia", "A.Org.", "AO"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(311, "Acústica Musical", "A.Musical", "AM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(312, "Análise e Técnicas de Composição", "A.T.Comp.", "ATC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(313, "Canto", "Canto", "C"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(314, "Canto Gregoriano", "C.Greg.", "CG"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(315, "Conjuntos Vocais e/ou Instrumentais", "C.V.Instr.", "CVI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(316, "Coro", "Coro", "Coro"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(317, "Educação Vocal", "E.Vocal", "EV"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(318, "História da Música", "H.Música", "HM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(319, "Instrumento de Tecla", "T.Tecla", "IT"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(320, "Instrumento I", "I.I", "I.I"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(321, "Instrumento II", "I.II", "I.II"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(322, "Instrumento Principal", "I.Principal", "IP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(323, "Introducão à Composição Livre", "I.Comp.", "IC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(324, "Introdução às Técnicas de Composição", "I.T.Comp.", "ITC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(325, "Laboratório de Composição", "L.Comp.", "LC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(326, "Leitura de Partituras", "L.Partituras", "LP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(327, "Modalidade", "Modalidade", "M"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(328, "Música de Câmara", "M.Câmara", "MCam"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(329, "Música de Câmara/Acompanhamento", "M.C./Acomp.", "MCA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(330, "Música de Conjunto", "M.Conj.", "MConj"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(331, "Orquestra", "Orquestra", "Orq"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(332, "Prática ao Teclado", "P.Teclado", "PT"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(333, "Teclado", "Teclado", "T"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(334, "Técnica Vocal e Repertório", "T.V.Reper.", "TVR"));

            // Numbers 335 to 338, construction drawing modules with dotted initials followed by
            // the same initials undotted.
            DisciplinasOficiais.Disciplinas.Add(new DTO(335, "Desenho de Construção Civil e Informática", "D.C.C.I.", "DCCI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(336, "Desenho de Arquitectura", "D.A.", "DA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(337, "Desenho de Especialidades", "D.E.", "DE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(338, "Medições, Orçamentos e Preparação de Obra", "M.O.P.O.", "MOPO"));

            // Number 339 is unused, so this block starts at 340. Number 343's third form IT and
            // 344's third form IM also appear elsewhere (I.T. for 750, IM as 276's second form),
            // so an abbreviation alone is ambiguous here too.
            DisciplinasOficiais.Disciplinas.Add(new DTO(340, "Cidadania e Sociedade", "C.S.", "CS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(341, "Geometria Descritiva", "G.D.", "GD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(342, "Empreendedorismo e Organização da Empresa", "E.O.E.", "EOE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(343, "Integração Tecnológica", "I.T.", "IT"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(344, "Introdução à Multimédia", "I.M.", "IM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(345, "Criação e Tratamento de Imagem e Som", "C.T.I.S.", "CTIS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(346, "Concepção e Desenvolvimento de Produtos Multimédia", "C.D.P.M.", "CDPM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(347, "Programação em Multimédia", "P.M.", "PM"));

            // Numbers 348 to 351. Number 348's T.S.S. and TSS equal 131's pair, and the three
            // Fabricação Artesanal entries share that opening, so all their short forms begin with
            // F.A.
            DisciplinasOficiais.Disciplinas.Add(new DTO(348, "Trabalhos Simples de Serralharia", "T.S.S.", "TSS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(349, "Fabricação Artesanal - Engenhos e Ferramentas Agrícolas (Forjados)", "F.A.E.F.A.", "FAEFA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(350, "Fabricação Artesanal - Gradeamentos (Enformação a Quente e Frio)", "F.A.G.E.Q.F.", "FAGEQF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(351, "Fabricação Artesanal - Mobiliário e Peças Decorativas", "F.A.M.P.D.", "FAMPD"));

            // Numbers 352 to 358, farming subjects. Numbers 354 to 356 reduce to single letters,
            // and 355's F. with F is also the pair of 190 and 577.
            DisciplinasOficiais.Disciplinas.Add(new DTO(352, "Preparação do Terreno Agrícola", "P.T.A.", "PTA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(353, "Culturas Arvenses", "C.A.", "CA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(354, "Horticultura", "H.", "H"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(355, "Fruticultura", "F.", "F"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(356, "Viticultura", "V.", "V"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(357, "Horticultura Biológica", "H.B.", "HB"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(358, "Fruticultura Biológica", "F.B.", "FB"));

            // Numbers 359 to 363. Number 359 reduces to the single letter E as its third form, a
            // value that lookups by short form would find under 704 as well.
            DisciplinasOficiais.Disciplinas.Add(new DTO(359, "Economia", "Eco.", "E"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(360, "Concepção, Planeamento e Promoção de Eventos", "C.P.P.E.", "CPPE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(361, "Planeamento e Afectação de Recursos", "P.A.R.", "PAR"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(362, "Implementação e Gestão", "I.G.", "IG"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(363, "Acompanhamento e Avaliação", "A.A.", "AA"));

            // Numbers 364 to 374 mix welding, drawing and office modules; their forms are dotted
            // and undotted initials, and 374's pair P.S. and PS is reused by 581.
            DisciplinasOficiais.Disciplinas.Add(new DTO(364, "Preparação, Montagem e Soldadura de Elementos Simples de Estruturas Metálicas", "P.M.S.E.S.E.M.", "PMSESEM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(365, "Montagem e Soldadura EAM", "M.S.EAM", "MSEAM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(366, "Montagem e Soldadura MAG/FF", "M.S.MAF/FF", "MSMAFFF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(367, "Desenho de Peças e Conjuntos Simples/Trabalhos Oficiais de Bancada - Serralharia", "D.P.C.S.T.O.B.S.", "DPCSTOBS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(368, "Desenho de Peças e Conjuntos Complexos", "D.P.C.C.", "DPCC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(369, "Desenho Assistido por Computador (CAD)", "D.A.C.", "DAC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(370, "Técnicas de Organização Administrativa", "T.O.A.", "TOA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(371, "Técnicas Documentais e Aplicações de Gestão Integrada", "T.D.A.G.I.", "TDAGI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(372, "Documentação Comercial", "D.C.", "DC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(373, "Rotinas de Gestão de Recursos Humanos e Contabilidade", "R.G.R.H.", "RGRH"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(374, "Psicologia e Sociologia", "P.S.", "PS"));

            // Numbers 375 to 378, treatment-plant modules whose names contain a colon or long word
            // lists; the short forms are plain initials.
            DisciplinasOficiais.Disciplinas.Add(new DTO(375, "Sistemas e Estações de Tratamento: Funcionamento e Controlo", "S.E.T.F.C.", "SETFC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(376, "Operação de Sistemas de Tratamento de Resíduos Sólidos", "O.S.T.R.S.", "OSTRS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(377, "Operação de Estações de Tratamento de Águas e Águas Residuais", "O.E.T.A.A.R.", "OETAAR"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(378, "Gestão de Sistemas de Tratamento Ambiental", "G.S.T.A.", "GSTA"));

            // Numbers 379 to 383. Number 383 has exactly the same full name as 534, and 382
            // differs from 535 only in the case of one letter, so full names are not unique
            // either; these pairs differ in number and short forms.
            DisciplinasOficiais.Disciplinas.Add(new DTO(379, "Português Língua Não Materna", "PLNM", "P.L.N.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(380, "Educação p/a Cidadania", "Edu. Cid.", "EC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(381, "Apoio ao Estudo", "A. Estudo", "AE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(382, "Matemática e realidade", "Mat. Realidade", "Mat. R."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(383, "Mundo Atual", "Mundo Atual", "M. A."));

            // Numbers 384 to 387. Number 385 uses R.C. and RC, the pair number 61 already has.
            DisciplinasOficiais.Disciplinas.Add(new DTO(384, "Instalação e Manutenção de Povoamentos Florestais", "I.M.P.F.", "IMPF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(385, "Recursos Cinegéticos", "R.C.", "RC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(386, "Recursos Pecuários", "R.P.", "RP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(387, "Contabilidade e Gestão da Empresa Agrícola", "C.G.E.A.", "CGEA"));

            // Numbers 388 to 390. Number 388 repeats 180's pair T.S.M. and TSM for a different
            // woodworking subject.
            DisciplinasOficiais.Disciplinas.Add(new DTO(388, "Técnicas Simples de Marcenaria", "T.S.M.", "TSM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(389, "Técnicas de Marcenaria em Mobiliário de Estilo", "T.M.M.E.", "TMME"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(390, "Técnicas de Marcenaria em Peças de Criação", "T.M.P.C.", "TMPC"));

            // Numbers 391 to 394, network installation modules with dotted and undotted initials.
            // Number 391's I.C.P.R. is a prefix of 415's I.C.P.R.L., so prefix matching would
            // confuse them.
            DisciplinasOficiais.Disciplinas.Add(new DTO(391, "Instalação de Computadores, Periféricos e Redes", "I.C.P.R.", "ICPR"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(392, "Arquitectura de Redes Locais", "A.R.L.", "ARL"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(393, "Instalação de Redes Cliente-Servidor", "I.R.C.S.", "IRCS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(394, "Projecto, Instalação e Configuração de Redes", "P.I.C.R.", "PICR"));

            // Numbers 395 to 400, photography and ceramic decoration. Names with brackets, such as
            // 399 and 400, are reduced to initials that also take the words inside the brackets.
            DisciplinasOficiais.Disciplinas.Add(new DTO(395, "Princípios Básicos de Fotografia", "P.B.F.", "PBF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(396, "Princípios Básicos de Iluminação", "P.B.I.", "PBI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(397, "Introdução às Técnicas de Produção", "I.T.P.", "ITP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(398, "Materiais Decorativos e Superfícies de Aplicação", "M.D.S.A.", "MDSA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(399, "Decoração Cerâmica (Cores a Água)", "D.C.C.A.", "DCCA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(400, "Decoração Cerâmica (Materiais de Baixo Fogo)", "D.C.M.B.F.", "DCMBF"));

            // Numbers 401 to 404. Number 404 uses C.C. and CC, the pair 49 already has, and CC is
            // also the third form of 283 and 602.
            DisciplinasOficiais.Disciplinas.Add(new DTO(401, "Cuidados de Epilação/Depilação", "C.E.D.", "CED"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(402, "Cuidados de Mãos, Pés e Unhas", "C.M.P.U.", "CMPU"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(403, "Cuidados de Rosto", "C.R.", "CR"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(404, "Cuidados de Corpo", "C.C.", "CC"));

            // Numbers 405 to 407 all begin with M.C.C., so 405's dotted form is a prefix of both
            // of the others.
            DisciplinasOficiais.Disciplinas.Add(new DTO(405, "Modelação, Corte e Confecção", "M.C.C.", "MCC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(406, "Modelação, Corte e Confecção de Calças, Saias e Vestidos", "M.C.C.C.S.V.", "MCCCSV"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(407, "Modelação, Corte e Confecção de Casacos", "M.C.C.C.", "MCCC"));

            // Numbers 408 to 413. Number 408 uses Comp. for both forms, keeping the trailing dot
            // in the third form where its neighbours drop it.
            DisciplinasOficiais.Disciplinas.Add(new DTO(408, "Composição", "Comp.", "Comp."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(409, "Técnicas Teatrais", "T.T.", "TT"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(410, "Baixo Contínuo", "B.C.", "BC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(411, "Manutenção de Jardins", "M.J.", "MJ"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(412, "Infra-Estruturas Básicas e Paisagísticas do Campo de Golfe", "I.E.B.P.C.G.", "IEBPCG"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(413, "Manutenção do Campo de Golfe", "M.C.G.", "MCG"));

            // Numbers 414 to 418. Number 414's third form I.I. also belongs to 805, and 416's full
            // name is repeated word for word by 492, which has different short forms.
            DisciplinasOficiais.Disciplinas.Add(new DTO(414, "Introdução à Informática", "Int. à Informática", "I.I."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(415, "Instalação de Computadores, Periféricos e Redes Locais", "I.C.P.R.L.", "ICPRL"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(416, "Aplicações Informáticas", "A.I.", "AI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(417, "Programação e Bases de Dados", "P.B.D.", "PBD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(418, "Gestão de Redes Intranet e Internet", "G.R.I.I.", "GRII"));

            // Numbers 419 to 461: the second form now tends to be a contraction of the words
            // (Ciênc. Terra Vida) and the third a short dotted code. Numbers 427 and 428 share the
            // third form Elect, and some second forms are the full name unchanged, as for 423, 437
            // and 439.
            DisciplinasOficiais.Disciplinas.Add(new DTO(419, "Ciências da Terra e da Vida", "Ciênc. Terra Vida", "C.T.V."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(420, "Ciências do Ambiente", "Ciênc. do Ambiente", "C.AMB"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(421, "Ciências Físico-Químicas", "Ciênc. Fís.-Quí.", "C.F.Q"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(422, "Comunicação e Difusão", "Comunic. e Difusão", "C.DIF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(423, "Desenho de Projecto", "Desenho de Projecto", "D.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(424, "Desenho e Geometria Descritiva A", "Des. Geom. Desc. A", "DGD-A"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(425, "Desenho e Geometria Descritiva B", "Des. Geom. Descr. B", "DGD-B"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(426, "Desenho Técnico", "DESENHO TÉCNICO", "D.Tec"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(427, "Electricidade", "Electricidade", "Elect"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(428, "Electrónica", "Electrónica", "Elect"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(429, "Elementos de Topografia", "Elem. Topografia", "E.Top"));
            // Number 430 passes empty strings for both short forms, so code that shows or matches
            // on a short form has to deal with an empty value for this entry.
            DisciplinasOficiais.Disciplinas.Add(new DTO(430, "Estrutura, Organização e Tratamento de Dados", "", ""));
            DisciplinasOficiais.Disciplinas.Add(new DTO(431, "Física e Química", "F.Q.", "FQ"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(432, "História da Arte", "História Arte", "H.Art"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(433, "Introdução à Economia", "Int. Economia", "I.Eco"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(434, "Introdução à Filosofia", "Introd. à Filosofia", "I.Fil"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(435, "Introdução ao Desenvolvimento Económico-Social", "I. Desenv. Econ. Soc.", "IDES"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(436, "Introdução ao Direito", "Int. Direito", "I.Dir"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(437, "Latim", "Latim", "Latim"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(438, "Legislação, Organização e Planeamento", "Leg., Org. Planeam.", "L.O.P"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(439, "Marketing", "Marketing", "Mark"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(440, "Materiais e Técnicas de Expressão Plástica", "Mat. Téc. Exp. Plást.", "MTEP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(441, "Métodos Quantitativos", "Mét. Quantitativos", "M.Qua"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(442, "Microprocessadores", "Microprocessadores", "Microp"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(443, "Micros e Computadores", "Micros Computadores", "M.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(444, "Oficina de Design", "Oficina Design", "O.D."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(445, "Pesquisa Documental", "Pesquisa Doc.", "P.D."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(446, "Práticas Oficinais e Laboratoriais", "Prát. Ofic. Lab.", "P.O.L."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(447, "Produção e Realização Audiovisual", "Prod. Real. Audiovis.", "P.R.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(448, "Propedeutica Comercial", "P. Comercial", "P.Com."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(449, "Psicossociologia", "Psicossociologia", "Psico"));
            // Number 450's full name is itself abbreviated, and its third form S.E.A.C. is shared
            // with 822, whose name spells the same subject out in full.
            DisciplinasOficiais.Disciplinas.Add(new DTO(450, "Sist. Explo. Arq. Computadores", "Sist. Explo. Arq. Comp.", "S.E.A.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(451, "Sistemas de Transmissão", "Sis. Transmissão", "S.T."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(452, "Sistemas Digitais", "Sis. Digitais", "S.Dig."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(453, "Técnicas Audiovisuais", "Téc. Audiovisuais", "T.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(454, "Técnicas e Linguagens de Programação", "Téc. Ling. Prog.", "T.L.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(455, "Técnicas Jornalísticas", "Téc. Jornalística", "T.J."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(456, "Tecnologia Aplicada", "Téc. Aplicada", "T.Aplic."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(457, "Tecnologias", "Tecnologias", "Tecn."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(458, "Teoria da Arte e do Design", "Teo. Arte Design", "T.A.D."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(459, "Teoria da Comunicação", "Teo. Comunicação", "T.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(460, "Teoria do Design", "Teo. Design", "T.D."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(461, "Trabalhos de Aplicação", "Trab. Aplicação", "T.Apl."));

            // Numbers 462 and 463 are unused, so this block starts at 464 and runs to 490. Names
            // with a dash and a qualifier keep the qualifier's initial in their forms, so 466 to
            // 469 differ only in the last letter of T.L.F., T.L.Q., T.L.B. and T.L.G.
            DisciplinasOficiais.Disciplinas.Add(new DTO(464, "Oficina de Expressão Dramática", "Of. Expr. Dramática", "O.E.D."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(465, "Técnicas de Organização Empresarial", "Téc. Org. Empresarial", "T.O.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(466, "Técnicas Laboratoriais - Física", "Téc. Lab. Física", "T.L.F."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(467, "Técnicas Laboratoriais - Química", "Téc. Lab. Química", "T.L.Q."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(468, "Técnicas Laboratoriais - Biologia", "Téc. Lab. Biologia", "T.L.B."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(469, "Técnicas Laboratoriais - Geologia", "Téc. Lab. Geologia", "T.L.G."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(470, "Desporto", "Desporto", "Desp."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(471, "Introdução às Tecnologias da Informação", "Int. Tec. Info.", "I.T.I."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(472, "Aplicações de Electrónica", "Aplic. Electrónica", "Ap. Ele."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(473, "Desenho Técnico - Construção Civil", "D. Téc. - Construção Civil", "D.T.-C.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(474, "Desenho Técnico - Mecânica", "D. Téc. - Mecânica", "D.T.-M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(475, "Técnicas de Tradução - Alemão", "Téc. Tradução - Alemão", "T.T.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(476, "Técnicas de Tradução - Francês", "Téc. Tradução - Francês", "T.T.F."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(477, "Técnicas de Tradução - Inglês", "Téc. Tradução - Inglês", "T.T.I."));
            // Number 478's name contains semicolons and slashes, and its second form is just
            // Tecnologias, the same string as 457's name and second form.
            DisciplinasOficiais.Disciplinas.Add(new DTO(478, "Tecnologias: vidro; cerâmica; têxteis; metais; gravura/serigrafia; fotografia/vídeo; pintura/escultura", "Tecnologias", "Tecno"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(479, "Tecnologias e Planeamento da Edificação", "Tec. P. Edi.", "T.P.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(480, "Representação Gráfica de Projecto", "Rep. Gráfica Proj.", "R.G.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(481, "Informática Aplicada", "Inf. Aplicada", "Inf.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(482, "Técnicas de Computação Gráfica", "Tec. Comp. Gráfica", "T.C.G."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(483, "Estrutura e Técnicas Empresariais", "Est. Téc. Empresariais", "E.T.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(484, "Comércio Electrónico", "C. Electrónico", "C.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(485, "Electrónica Analógica e Digital", "Ele. Analógica Dig.", "E.A.D."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(486, "Sistemas Computorizados", "Sis. Comp.", "S.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(487, "Sistemas Automáticos", "Sis. Auto.", "S.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(488, "Design e Comunicação", "Design Com.", "D.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(489, "Informação e Jornalismo", "Inf. Jornalismo", "I.J."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(490, "Técnicas de Comunicação Social", "Téc. Com. Social", "T.C.S."));

            // Numbers 491 to 501. Number 492 repeats 416's full name, and 494's third form B. is
            // also 187's.
            DisciplinasOficiais.Disciplinas.Add(new DTO(491, "Análise Financeira", "A. Financeira", "A.F."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(492, "Aplicações Informáticas", "Apl. Informáticas", "A.I."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(493, "Artes Gráficas", "Artes G.", "A.G."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(494, "Bioquímica", "Bioquímica", "B."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(495, "Imagem e Som B", "Imagem Som B", "I.S. B"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(496, "Projecto e Tecnologias", "P. Tecnologias", "P.T."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(497, "Física e Química Aplicadas", "F.Q. Aplicadas", "FQ Apl."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(498, "Gestão das Artes", "Gestão Artes", "G.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(499, "Imagem e Som A", "Imagem Som A", "I.S. A"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(500, "Línguas de Repertório", "Línguas Repertório", "L.R."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(501, "Técnica Vocal", "Técnica Vocal", "T.V."));

            // Numbers 502 to 663 form the longest block, mixing course units from many fields with
            // dotted initials or word contractions. Some names appear twice with small spelling
            // changes, such as 537 and 634 (Etica and Ética), both with MED as the third form, and
            // 546 and 621 have the same name word for word but different second forms.
            DisciplinasOficiais.Disciplinas.Add(new DTO(502, "Formação em Contexto de Trabalho", "F.C.T.", "FCT"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(503, "Técnicas de dança contemporânea", "T.D.C", "TDC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(504, "Italiano", "Ital.", "It"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(505, "Prática de Canto Gregoriano", "P.C. Greg.", "PCG"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(506, "Arte de Representar", "A. Rep.", "A.R."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(507, "Correpetição", "Correp.", "C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(508, "Coro Gregoriano", "C. Grego.", "C.G."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(509, "Técnicas Simples de Pintura de Azulejo", "T.S.P.A.", "TSPA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(510, "Projecto e Pintura de Painéis de Azulejo", "P.P.P.A.", "PPPA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(511, "Técnicas de Acabamento em Azulejo", "T.A.A.", "TAA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(512, "Manutenção e Reparação de Redes de Água e Esgotos", "M.R.R.A.E.", "MRRAE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(513, "Manutenção e Reparação de Estruturas de Madeira, Metálicas e Alvenaria", "M.R.E.M.M.A.", "MREMMA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(514, "Manutenção e Reparação de Instalações Eléctricas", "M.R.I.E.", "MRIE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(515, "Manutenção e Reparação de Equipamentos", "M.R.E.", "MRE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(516, "Instalações ITED e ITUR - Generalidades", "I.T.E.D.", "ITED"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(517, "Construções Metalomecânicas", "C.M.", "CM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(518, "Diagnóstico e Reparação de Avarias Eléctricas e Mecânicas", "D.R.A.E.M.", "DRAEM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(519, "Instalação, Ensaio e Arranque de Componentes e Sub-Conjuntos de Equipamentos Industriais", "I.E.A.C.S.E.I.", "IEACSEI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(520, "Manutenção de Equipamentos Industriais", "M.E.I.", "MEI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(521, "Expressões Artísticas e Físico-Motoras", "E.A.F.M.", "EAFM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(522, "Oferta Complementar", "O.C.", "OC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(523, "Práticas Oficinais", "Pra. Ofic.", "PO"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(524, "Tecnologia e Processos", "Tec. Proc.", "TP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(525, "Electricidade e Electronica", "Elec. Elec.", "EE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(526, "Expressão Musical", "E.M.", "EM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(527, "Projeto Formativo", "P.F.", "PF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(528, "Ciências Sociais e Humanas", "C.S.H.", "CSH"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(529, "Ciências Humanas e Sociais", "C.H.S.", "CHS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(530, "Atividades Económicas", "C.E.", "CE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(531, "Tratamento, preparação e pintura de superfícies metálicas e substituição/colocação de vidros", "T.P.P.S.M.S.C.V.", "TPPSMSCV"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(532, "Tratamento, preparação e envernizamento de superfícies em madeiras nobres", "T.P.E.S.M.N.", "TPESMN"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(533, "Tratamento, preparação e (re)pintura de madeiras novas e/ou em mau estado de conservação", "T.P.P.M.N.M.E.C.", "TPPMNMEC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(534, "Mundo Atual", "M.A.", "MA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(535, "Matemática e Realidade", "M.R.", "MATR"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(536, "Preparação, pintura e revestimentos decorativos em superfícies de alvenaria", "P.P.R.D.S.A.", "PPRDSA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(537, "Moral, Etica e Deontologia", "M.E.D.", "MED"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(538, "Psicopedagogia e Bases do Treino Desportivo", "P.B.T.D.", "PBTD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(539, "Animação e Práticas Desportivas", "A.P.D.", "APD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(540, "Gestão, Direcção e Informatização de Instituições Desportivas", "G.D.I.I.D.", "GDIID"));
            // Number 541's third form P.D. is also 445's third form, so the dotted code is shared
            // by two unrelated subjects.
            DisciplinasOficiais.Disciplinas.Add(new DTO(541, "Psicologia do Desporto", "Psi. Desporto", "P.D."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(542, "Projecto Tecnológico e Estágio", "P.T. Est.", "PTE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(543, "Física e Química B", "F.Q. B", "FQ B"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(544, "Técnicas de Programação", "Tec. Prog.", "TP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(545, "Fundamentos e Arquitectura de Computadores", "F.A.C.", "FAC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(546, "Implementação e Exploração de Bases de Dados", "Imp. E. B.D.", "IEBD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(547, "Programação Internet", "Prog. Internet", "PI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(548, "Tecnologias e Desenvolvimento Multimédia", "Tec. Des. Mult.", "TDM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(549, "Condução/Manutenção de Sistemas e Estações de Tratamento - Operações Básicas", "C.M.S.E.T.O.B.", "CMSETOB"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(550, "Sistemas e Estações de Tratamento - Controlo", "S.E.T.C.", "SETC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(551, "Operação e Manutenção de Estações de Tratamento de Águas", "O.M.E.T.A.", "OMETA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(552, "Preparação para a Atividade Marítima", "P.A.M.", "PAM"));
            // Names for 553 to 555, like 584's further down, contain an en dash (–), not a hyphen,
            // so a search typed with a plain hyphen does not find them.
            DisciplinasOficiais.Disciplinas.Add(new DTO(553, "Operações no Convés – Tarefas Básicas em Embarcações", "O.C.T.B.E.", "OCTBE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(554, "Operações no Convés – Tarefas de Média Complexidade em Embarcações", "O.C.T.M.C.E.", "OCTMCE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(555, "Operações na Ponte – Quartos de Navegação", "O.P.Q.N.", "OPQN"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(556, "Operações Básicas em Máquinas Marítimas", "O.B.M.M.", "OBMM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(557, "Serviço de Cafetaria, Balcão e Mesa", "S.C.B.M.", "SCBM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(558, "Serviço de Restaurante/Bar", "S.R.B.", "SRB"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(559, "Serviços Especiais de Restaurante/Bar", "S.E.R.B.", "SERB"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(560, "Instalação e Configuração de Computadores", "I.C.C.", "ICC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(561, "Organização Administrativa e Documental", "O.A.D.", "OAD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(562, "Procedimentos de Gestão Comercial e Administrativa", "P.G.C.A.", "PGCA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(563, "Procedimentos de Contabilidade e Aplicações Informáticas", "P.C.A.I.", "PCAI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(564, "Organizacação do Serviço e Confeção de Ementas Básicas de Cozinha", "O.S.C.E.B.C.", "OSCEBC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(565, "Confeção de Ementas para Restauração Coletiva", "C.E.R.C.", "CERC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(566, "Confeção de Ementas Tradicionais Portuguesas e Internacionais", "C.E.T.P.I.", "CETPI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(567, "Portas e Janelas com Aro, Assentamentos e Revestimentos", "P.J.A.A.R.", "PJAAR"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(568, "Instalações Elétricas e Máquinas Elétricas", "I.E.M.E.", "IEME"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(569, "Circuitos Eletromecânicos, Controlo e Automação Industrial", "C.E.C.A.I.", "CECAI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(570, "Técnicas de Organização Administrativa e Documental", "T.O.A.D.", "TOAD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(571, "Gestão e Documentação Comercial", "G.D.C.", "GDC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(572, "Gestão de Recursos Humanos e Contabilidade", "G.R.H.C.", "GRHC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(573, "Ourivesaria de Pratas", "O.P.", "OP"));
            // Numbers 574 and 575 have identical short forms, C. and C, for different crafts, and
            // 507's third form is C. as well.
            DisciplinasOficiais.Disciplinas.Add(new DTO(574, "Cinzelagem", "C.", "C"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(575, "Cravação", "C.", "C"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(576, "Joalharia/Ourivesaria", "J.O.", "JO"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(577, "Filigrana", "F.", "F"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(578, "Competências Pessoais e Sociais", "C.P.S.", "CPS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(579, "Orientação Escolar e Vocacional", "O.E.V.", "OEV"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(580, "Competências Pessoais e Sociais/Cidadania e Empregabilidade", "O.E.V.C.E.", "OEVCE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(581, "Prática Simulada", "P.S.", "PS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(582, "Comunicar em Inglês", "C.I.", "CI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(583, "Estágio Formativo (UFCD)", "E.F.", "EF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(584, "Trabalhos Oficinais – Serralharia Civil", "T.O.S.C.", "TOSC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(585, "Montagem e Reparação de Estruturas Metálicas com Perfis", "M.R.E.M.P.", "MREMP"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(586, "Montagem e Reparação de Estruturas Metálicas com Tubos e Chapas", "M.R.E.M.T.C.", "MREMTC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(587, "Trabalhos em Chapa Fina / Caixilharia de Alumínio", "T.C.F.C.A.", "TCFCA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(588, "Expressão Plástica", "Exp. Plás.", "E.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(589, "Direito Social", "D. Soc.", "D.S."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(590, "Prestação de Cuidados Humanos Básicos", "P. C. H. Básicos", "P.C.H.B"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(591, "Higiene e Segurança Alimentar", "H. S. Alimentar", "H.S.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(592, "Análise Económica e Financeira", "An. Eco. Fin.", "AEF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(593, "Análises Químicas Ambientais", "An. Qui. Amb.", "AQA"));
            // Number 594 has an empty second form but a non-empty third form, ABG, so the two
            // short forms can be empty independently of each other.
            DisciplinasOficiais.Disciplinas.Add(new DTO(594, "Aplicações de Biologia e Geologia", "", "ABG"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(595, "Assessoria de Comunicação e Imagem", "Asses. Com. Imag.", "ACI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(596, "Automação Industrial", "Autom. Indust.", "AI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(597, "Bases da Atividade Física e Desportiva", "Bas. Ativ. Fís. Desp.", "BAFD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(598, "Biologia Aplicada", "Bio. Aplic.", "BA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(599, "Biologia e Saúde Humana", "Bio. Saúde Hum.", "BSH"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(600, "Biologia Molecular e Celular", "Bio. Molec. Cel.", "BMC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(601, "Biotecnologias", "Biotec.", "Bt"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(602, "Ciências da Comunicação", "Ciências Com.", "CC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(603, "Computação Gráfica e Animação 3D", "Comp. Gráf. Anim. 3D", "CGA3D"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(604, "Contabilidade Analítica", "Contab. Anal.", "CA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(605, "Contabilidade Geral", "Contab. Geral", "CG"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(606, "Desenho Assistido por Computador", "Des. Assist. Comp.", "DAC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(607, "Desenho Industrial", "Des. Ind.", "DI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(608, "Desenvolvimento de Aplicações Informáticas", "Desenv. Aplic. Inf.", "DAI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(609, "Desporto e Domínios Interdisciplinares", "Desp. Dom. Interdisc.", "DDI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(610, "Direito e Fiscalidade", "Dir. Fisc.", "DF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(611, "Eletrónica Analógica", "Elet. Anal.", "EA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(612, "Eletrónica Digital", "Elet. Dig.", "ED"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(613, "Eletrónica e Instrumentação", "Elet. Instr.", "EI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(614, "Eletrónica Industrial", "Elet. Ind.", "EI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(615, "Estrutura e Química dos Alimentos", "Estr. Qui. Alim.", "EQA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(616, "Fabrico Assistido por Computador", "Fab. Assist. Comp.", "FAC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(617, "Ferramentas de Produtividade", "Ferram. Prod.", "FP"));
            // Number 618 differs from 545 only in the spelling Arquitetura against Arquitectura,
            // and both use FAC as their third form, which 616 uses too.
            DisciplinasOficiais.Disciplinas.Add(new DTO(618, "Fundamentos e Arquitetura de Computadores", "Fund. Arquit. Comp.", "FAC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(619, "Geoquímica", "GeoQui", "GQ"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(620, "Gestão de Sistemas de Informação", "Gest. Sist. Inf.", "GSI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(621, "Implementação e Exploração de Bases de Dados", "Impl. Expl. Bases Dados", "IEBD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(622, "Informática Aplicada à Gestão e Contabilidade", "Inf. Aplic. Gest. Contab.", "IAGC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(623, "Informatização e Técnicas Administrativas", "Inf. Téc. Adm.", "ITA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(624, "Laboratório de Redes e Serviços de Apoio às Organizações", "Lab. Red. Serv. Ap. Org.", "LRSAO"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(625, "Laboratórios de Automação e Aquisição de Dados", "Lab. Aut. Aq. Dados", "LAAD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(626, "Laboratórios de Comunicação", "Lab. Com.", "LC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(627, "Laboratórios de Eletrotecnia e Eletrónica", "Lab. Elet. Elet.", "LEE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(628, "Laboratórios de Marketing, Comunicação e Consumo", "Lab. Mark. Com. Cons.", "LMCC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(629, "Laboratórios de Redes de Telecomunicações", "Lab. Red. Telec.", "LRT"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(630, "Laboratórios Multimédia e Tecnologias Móveis", "Lab. Mult. Tec. Móv.", "LMTM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(631, "Métodos e Técnicas Instrumentais de Análise", "Mét. Téc. Instr. An.", "MTIA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(632, "Microbiologia", "MicBio", "MB"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(633, "Microbiologia Alimentar", "MicBio Alim.", "MBA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(634, "Moral, Ética e Deontologia", "Mor. Ét. Deont.", "MED"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(635, "Multimédia", "Multimédia", "MM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(636, "Nutrição Humana", "Nut. Hum.", "NH"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(637, "Oficina de Sistemas Informáticos", "Of. Sist. Inf.", "OSI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(638, "Organização e Direção", "Org. Dir.", "OD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(639, "Organização e Gestão de Empresas", "Org. Gest. Emp.", "OGE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(640, "Organização e Gestão Industrial", "Org. Gest. Ind.", "OGI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(641, "Pedagogia e Animação Desportiva", "Ped. Anim. Desp.", "PAD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(642, "Princípios e Prática de Desportos I", "Princ. Prát. Desp. I", "PPD.I"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(643, "Princípios e Prática de Desportos II", "Princ. Prát. Desp. II", "PPD.II"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(644, "Processos de Desenvolvimento", "Proc. Des.", "PD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(645, "Processos Industriais de Produção e Metrologia", "Proc. Ind. Prod. Metr.", "PIPM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(646, "Processos Químicos Analíticos", "Proc. Qui. Anal.", "PQA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(647, "Programação", "Programação", "Prog."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(648, "Projeto Tecnológico", "Proj. Tec.", "PT"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(649, "Química Aplicada", "Qui. Aplic.", "QA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(650, "Robótica", "Robótica", "Rob."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(651, "Segurança e Qualidade Alimentar", "Seg. Qual. Alim.", "SQA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(652, "Sistemas de Informação em Saúde", "Sist. Inf. Saúde", "SIS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(653, "Sistemas de Telecomunicações", "Sist. Telec.", "ST"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(654, "Sistemas Digitais e Microcontroladores", "Sist. Dig. Microc.", "SDM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(655, "Sistemas e Tecnologias de Eletromedicina", "Sist. Tec. EletMed", "STE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(656, "Sistemas Eletrónicos e de Energia", "Sist. Ele. Energ.", "SEE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(657, "Sistemas Informáticos", "Sist. Inf.", "SI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(658, "Sociologia das Organizações", "Soc. Org.", "SO"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(659, "Técnicas de Gestão Empresarial", "Téc. Gest. Emp.", "TGE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(660, "Tecnologia Eletromecânica", "Tec. EleMec.", "TE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(661, "Tecnologias Aplicadas à Saúde", "Tec. Aplic. Saúde", "TAC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(662, "Tecnologias e Programação Web", "Tec. Prog. Web", "TPW"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(663, "Tecnologias/Materiais de Construção", "Tec./Mat. Const.", "TM/MC"));

            // Numbers 664 to 681 repeat several subjects with another spelling: 668 to 670 are the
            // Electrónica forms of 611, 612 and 614 and share their third forms EA, ED and EI, and
            // 673 restates 622 with an extra article and the same IAGC.
            DisciplinasOficiais.Disciplinas.Add(new DTO(664, "Aplicações Tecnológicas", "Aplic. Tec.", "AT"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(665, "Comunicação de Dados", "Com. Dados", "CD"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(666, "Comunicação Visual", "Com. Visual", "CV"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(667, "Direito Fiscal ou Comunitário", "Dir. Fis. Comun.", "DFC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(668, "Electrónica Analógica", "Elect. Anal.", "EA"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(669, "Electrónica Digital", "Elect. Dig.", "ED"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(670, "Electrónica Industrial", "Elect. Indust.", "EI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(671, "Electrotecnia e Máquinas Eléctricas", "Elect. Máq. Eléct.", "EME"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(672, "História Contemporânea", "Hist. Cont.", "HC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(673, "Informática Aplicada à Gestão e à Contabilidade", "Inf. Aplic. Gest. Contab.", "IAGC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(674, "Laboratórios de Electrotecnia e Electrónica", "Lab. Elect. Elect.", "LEE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(675, "Laboratórios Multimédia", "Lab. Mult.", "LM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(676, "Modelação Gráfica", "Mod. Gráf.", "MG"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(677, "Património Construído", "Pat. Const.", "PC"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(678, "Redes e Serviços de Apoio às Organizações", "Red. Serv. Ap. Org.", "RSAO"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(679, "Robótica e Automação Industrial", "Rob. Autom. Indust.", "RAI"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(680, "Sistemas Multimédia", "Sist. Mult.", "SM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(681, "Tecnologias e Materiais de Construção", "Tec. Mat. Const.", "TMC"));

            // Numbers 682 to 696. Third forms here often keep a whole word after the dots, as in
            // E.M.Cívica, instead of reducing every word to an initial.
            DisciplinasOficiais.Disciplinas.Add(new DTO(682, "Educação Moral e Cívica", "Ed. Moral Cívica", "E.M.Cívica"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(683, "Educação Manual e Plástica", "Ed. Manual Plástica", "E.M.Plástica"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(684, "Educação Visual e Plástica", "Ed. Visual Plástica", "E.V.Plástica"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(685, "Educação Laboral", "Ed. Laboral", "E.Laboral"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(686, "Informática", "Inf.", "Inf."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(687, "Teoria e Prática do Design", "Teo. e Prát. do Design", "T.P.Design"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(688, "Técnica de Expressão Artística", "Téc. de Exp. Artística", "T.E.Artística"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(689, "Literatura", "Lit.", "Lit."));
            // From here through 696, seven entries in a row give empty strings for both short
            // forms, so a list built from short forms shows nothing for them.
            DisciplinasOficiais.Disciplinas.Add(new DTO(690, "Comunicação Linguística", "", ""));
            DisciplinasOficiais.Disciplinas.Add(new DTO(691, "Comunicação Linguística e Literatura Infantil", "", ""));
            DisciplinasOficiais.Disciplinas.Add(new DTO(692, "Conhecimento do Meio", "", ""));
            DisciplinasOficiais.Disciplinas.Add(new DTO(693, "Representação Matemática", "", ""));
            DisciplinasOficiais.Disciplinas.Add(new DTO(694, "Psicomotricidade", "", ""));
            DisciplinasOficiais.Disciplinas.Add(new DTO(695, "Jogos", "", ""));
            DisciplinasOficiais.Disciplinas.Add(new DTO(696, "Berçario", "", ""));

            // Number 697 stands alone between the entries with empty forms and the block of
            // Spanish names that follows.
            DisciplinasOficiais.Disciplinas.Add(new DTO(697, "Desenvolvimento Económico Social", "Des. Eco. Social", "D.E.S."));

            // Numbers 698 to 703 switch the full names to Spanish. Number 698's forms end in a
            // bracketed, comma-separated tail, (SL, 1), so splitting these strings on commas would
            // break them apart.
            DisciplinasOficiais.Disciplinas.Add(new DTO(698, "Segunda Lengua: Inglés", "Ing (SL, 1)", "I (SL, 1)"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(699, "Pensamiento matemático", "P. Mat.", "PM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(700, "Exploración y conocimiento del mundo", "E.C.Mundo", "ECM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(701, "Desarrollo físico y salud", "D.F.Salud", "DFS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(702, "Desarrollo personal y social", "D.P.Social", "DPS"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(703, "Expresión y apreciación artísticas", "E.A.Art.", "EAA"));

            // Numbers 704 to 706. Numbers 704 and 705 reduce to the single letters E and M, the
            // same third forms as 359, 53 and 60.
            DisciplinasOficiais.Disciplinas.Add(new DTO(704, "Español", "Esp", "E"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(705, "Matemáticas", "Mat", "M"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(706, "Exploración de la Naturaleza y la Sociedad", "E.N.Soc.", "ENS"));

            // Numbers 707 to 713, Spanish names whose third forms are plain acronyms; 712's EF is
            // also the third form of 583 and 858.
            DisciplinasOficiais.Disciplinas.Add(new DTO(707, "Ciencias Naturales", "C.Nat.", "CN"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(708, "La Entidad donde Vivo", "E.Vivo", "EV"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(709, "Geografía", "Geo", "G"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(710, "Historia", "Hst", "H"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(711, "Formación Civica y Ética", "F.C.Ética", "FCE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(712, "Educación Física", "E. Fís.", "EF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(713, "Educación Artística", "Ed. Art.", "EA"));

            // Numbers 714 to 728 are numbered series (I, II y III) of earlier Spanish entries:
            // 714, 716, 722, 724 and 726 reuse the third forms of 704, 705, 710, 711 and 712 (E,
            // M, H, FCE, EF), and 715 shares I (SL, 1) with 698, so the third form does not
            // separate a series from its single entry.
            DisciplinasOficiais.Disciplinas.Add(new DTO(714, "Español I, II y III", "Esp (I,II,III, 1)", "E"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(715, "Segunda Lengua: Inglés I, II, III", "Ing I,II,III (SL, 1)", "I (SL, 1)"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(716, "Matemáticas I, II y III", "Mat (I,II,III, 1)", "M"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(717, "Ciencias I (énfasis en Biología, 1)", "C.I (Bio, 1)", "C I"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(718, "Ciencias II (énfasis en Física, 1)", "C.II (Fís., 1)", "C II"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(719, "Ciencias III (énfasis en Química, 1)", "C.III (Quí., 1)", "C III"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(720, "Tecnología I, II y III", "Tec (I,II,III, 1)", "Tec"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(721, "Geografia de México y del Mundo", "G.M.Mundo", "GMM"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(722, "Historia I y II", "Hst (I,II, 1)", "H"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(723, "Asignatura Estatal", "A. Estatal", "AE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(724, "Formación Civica y Ética I y II", "F.C.Ética (I,II, 1)", "FCE"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(725, "Tutoria", "Tut", "Tut"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(726, "Educación Fisica I, II y III", "E. Fís.(I,II,III, 1)", "EF"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(727, "Artes I, II y III (Música, Danza, Teatro o Artes Visuales, 1)", "Artes(I,II,III, 1)", "A"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(728, "Lenguaje y comunicación", "L.Com.", "LC"));

            // Numbers 729 to 754, accounting, statistics and technical-language subjects. Number
            // 729 repeats its second form as its third, and several third forms here, such as P.T.
            // for 741 and 749, are also used by other entries such as 227.
            DisciplinasOficiais.Disciplinas.Add(new DTO(729, "Formação de Atitudes Integradoras", "F.A.Integradoras", "F.A.Integradoras"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(730, "Informática Aplicada à Contabilidade", "I.Apli.Contabilidade", "I.A.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(731, "Contabilidade Financeira", "C.Financeira", "C.F."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(732, "Analise Económica e Financeira", "A.E.Financeira", "A.E.F."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(733, "Técnicas de Cálculo e Estatística", "T.C.Estatística", "T.C.E"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(734, "Administração de Empresas", "A.Empresas", "A.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(735, "Documentação e Legislação Comercial", "D.L.Comercial", "D.L.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(736, "Documentação e Legislação Fiscal", "D.L.Fiscal", "D.L.F."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(737, "Gestão Empresarial e Pública", "G. Emp. Pública", "G.E.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(738, "Contabilidade Empresarial", "Cont. Empresarial", "C.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(739, "Documentação e Legislação Comercial e Fiscal", "Doc. Leg. Com. Fiscal", "D.L.C.F."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(740, "Contabilidade Pública", "Cont. Pública", "C.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(741, "Planificação do Território", "Plan. Território", "P.T."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(742, "Estatística Geral e Probabilidades", "Est. Geral e Probabilidades", "E.G.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(743, "Organização e Prática de Inquéritos", "Org. Prática Inquéritos", "O.P.I."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(744, "Técnicas de Gestão", "Téc. Gestão", "T.G."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(745, "Base de Dados", "B. Dados", "B.D."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(746, "Informática Aplicada à Estatística", "Inf. Apl. Estatística", "I.A.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(747, "Informática Aplicada à Contabilidade e Gestão", "Inf. Apl. Contab. Geral", "I.A.C.G."));
            // Number 748 sets a second form but leaves the third one empty.
            DisciplinasOficiais.Disciplinas.Add(new DTO(748, "Documentação e Legislação Comercial, Laboral e Fiscal", "Doc. Leg. Com. Lab. e Fiscal", ""));
            DisciplinasOficiais.Disciplinas.Add(new DTO(749, "Português Técnico", "Port. Técnico", "P.T."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(750, "Inglês Técnico", "Ing. Técnico", "I.T."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(751, "Francês Técnico", "Francês Téc.", "F.T."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(752, "Gestão de Recursos Humanos", "G. Rec. Humanos", "G.R.H."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(753, "Gestão Orçamental", "G. Orçamental", "G.O."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(754, "Física-Quimica", "F.Q.", "F.Q."));

            // Numbers 755 to 867, plus 868, end the catalogue with farming, technical, mining,
            // petroleum and employability subjects. Dotted third forms repeat freely here, T.C.
            // for 765, 794 and 840 and T.P. for 811, 812 and 856, so the number is the field to
            // key on.
            DisciplinasOficiais.Disciplinas.Add(new DTO(755, "Agricultura Geral", "Agr. Geral", "A.G."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(756, "Trabalhos de Campo e Oficinais", "Trab. Campo Oficinais", "T.C.O."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(757, "Mecanização Agrícola", "Mec. Agrícola", "M.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(758, "Topografia, Hídraulica e Construções Rurais", "Top. Híd. Const. Rurais", "T.H.C.R."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(759, "Economia e Gestão", "Eco. Gestão", "E.G."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(760, "Transformação, Conservação e Comercialização de Produtos Agro-Vegetais", "Trans. Con. Comer. Produtos Agro-Vegetais", "T.C.C.P.Agro-Vegetais"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(761, "Horto-Fruticultura", "Horto-Fruticultura", "Horto-Fruticultura"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(762, "Culturas Arvenses e Industriais", "C. Arvenses e Indus.", "C.A.I."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(763, "Fitossanidade", "Fitossanidade", "Fitossanidade"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(764, "Extensão e Desenvolvimento Rural", "Ex. Desen. Rural", "E.D.R."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(765, "Tranalhos de Campo", "Trab. Campo", "T.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(766, "Métodos de Análise Química", "Métodos de Análise Química", "M.A.Q."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(767, "Transformação Agro-Alimentar", "Trans. Agro-Alimentar", "T.Agro-Alimentar"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(768, "Microbiologia Agro-Alimentar", "Micro. Agro-Alimentar", "M.Agro-Alimentar"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(769, "Controlo de Qualidade na Indústria Agro-Alimentar", "C. Q. I. Agro-Alimentar", "C.Q.I.Agro-Alimentar"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(770, "Informática Aplicada à Gestão", "Inf. Apl. Gestão", "I.A.G."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(771, "Contabilidade Financeira e Analítica", "Cont. F. Analítica", "C.F.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(772, "Agricultura Geral, Silvicultura e Mecanização Agrícola", "Agr. G. S. M. A.", "A.G.S.M.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(773, "Zootecnia e Nutrição Animal", "Zoo. Nutrição Animal", "Z.N.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(774, "Zootecnia", "Zootecnia", "Zootecnia"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(775, "Agricultura Geral e Mecanização", "Agr. G. M.", "A.G.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(776, "Produção e Conservação de Forragem", "Prod. Conservação Forragem", "P.C.F."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(777, "Higiene, Patologia e Terapêutica", "Hig. Patologia e Terapêutica", "H.P.T."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(778, "Transformação, Conservação e Comercialização de Produtos Agro-Pecuários", "Trans. Con. Comer. Produtos Agro-Pecuários", "T.C.C.P.Agro-Pecuários"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(779, "Legislação, Ética e Deontologia Profissional", "Leg. Ética e Deon. Profissional", "L.E.D.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(780, "Teoria e Prática de Jornalismo", "Teo. Prática Jornalismo", "T.P.J."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(781, "Design e Comunicação Visual", "Design Com. Visual", "D.C.V."));
            // Number 782 has an empty third form, as 828 does further down.
            DisciplinasOficiais.Disciplinas.Add(new DTO(782, "Teoria e Técnicas de Comunicação", "Teo. Téc. Comunicação", ""));
            DisciplinasOficiais.Disciplinas.Add(new DTO(783, "Solos e Climas", "Solos Climas", "S.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(784, "Topografia", "Topografia", "Topografia"));
            DisciplinasOficiais.Disciplinas.Add(new DTO(785, "Sistemas Agro-Florestais", "Sis. Agro-Florestais", "S.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(786, "Silvicultura", "Silvicultura", "S."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(787, "Legislação Florestal e Faunistica", "Leg. Florestal e Faunistica", "L.F.F."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(788, "Mecanização e Exploração Florestal", "Mec. Expl. Florestal", "M.E.F."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(789, "Extensão e Ordenamento Florestal", "Ex. Ord. Florestal", "E.O.F."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(790, "Técnicas de Construção Cívil", "Téc. Const. Cívil", "T.C.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(791, "Mediações e Orçamentos", "Med. Orçamentos", "M.O."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(792, "Electricidade/Electrónica", "Ele./Electrónica", "E./E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(793, "Máquinas Eléctricas", "Máq. Eléctricas", "M.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(794, "Tecnologias de Comando", "Tec. Comando", "T.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(795, "Prática Oficinal", "Prát. Oficinal", "P.O."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(796, "Electrónica do Audiovisual", "Ele. Audiovisual", "E.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(797, "Técnologias Multimédia", "Téc. Multimédia", "T.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(798, "Tecnologias das Telecomunicações", "Tec. Telecomunicação", "T.T."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(799, "Tecnologia Mecânica", "Tec. Mecânica", "T.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(800, "Tecnologias de Comando/Robótica", "Tec. Comando/Robótica", "T.C./R."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(801, "Instalações Eléctricas", "Ins. Eléctricas", "I.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(802, "Tecnologias Eléctrica", "Tec. Elécrica", "T.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(803, "Electrotecnia e Electrónica", "Ele. Electrónica", "E.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(804, "Automação e Comando", "Auto. Comando", "A.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(805, "Instrumentação Industrial", "Ins. Industrial", "I.I."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(806, "Tecnologia Electrónica Auto", "Tec. Ele. Auto", "T.E.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(807, "Geologia Geral", "Geologia G.", "G.G."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(808, "Electrotecnia", "Electrotecnia", "E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(809, "Pesquisa e Prospecção", "Pesq. Prospecção", "P.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(810, "Estudo de Jazidas Petrolíferas", "Est. Jazidas Petrolíferas", "E.J.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(811, "Tecnologia de Perfuração", "Tec. Perfuração", "T.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(812, "Tecnologia de Produção", "Tec. Produção", "T.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(813, "Tecnologia Geral de Máquinas", "Tec. Geral Máquinas", "T.G.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(814, "Instrumentação e Controle", "Ins. Controle", "I.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(815, "Segurança e Meio Ambiente", "Seg. Meio Ambiente", "S.M.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(816, "Mineralogia e Petrologia", "Min. Petrologia", "M.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(817, "Tecnologia Mineira", "Tec. Mineira", "T.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(818, "Jazigos Minerais", "J. Minerais", "J.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(819, "Levantamento e Prospecção", "Lev. Prospecção", "L.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(820, "Preparação de Minérios", "Prep. Minérios", "P.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(821, "Técnicas de Reparação de Equipamentos Informáticos", "Téc. Rep. Equip. Informáticos", "T.R.E.I."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(822, "Sistemas de Exploração e Arquitectura de Computadores", "Sis. Expl. Arq. Comp.", "S.E.A.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(823, "Tecnologias de Informação e de Comunicação", "Tec. Info. Comunicação", "T.I.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(824, "Química de Petróleos", "Química Petróleos", "Q.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(825, "Mecânica dos Fluidos", "Mec. Fuidos", "M.F."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(826, "Reservatórios Separadores e Permutadores", "Reserv. Sep. Permutadores", "R.S.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(827, "Processos Industriais", "Proc. Industriais", "P.I."));
            // Number 828's second form is set while its third form is empty.
            DisciplinasOficiais.Disciplinas.Add(new DTO(828, "Síntese Petroquímica", "Sínt. Petroquímica", ""));
            DisciplinasOficiais.Disciplinas.Add(new DTO(829, "Tratamento de Gás", "Trat. Gás", "T.G."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(830, "Máquinas e Corrosão", "Máq. Corrosão", "M.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(831, "Serviços Auxiliares", "Serv. Auxiliares", "S.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(832, "Organização e Administração de Empresas", "Org. Admin. Empresas", "O.A.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(833, "Sistemas de Informação", "Sis. Informação", "S.I."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(834, "Base de Dados e Redes e de Comunicação", "B.D. R. de Com.", "B.D.R.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(835, "Redes Informáticas", "Redes Inf.", "R.I."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(836, "Elementos de Electricidade", "Ele. Electricidade", "E.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(837, "Desenho de Construções Mecânicas", "D. Construções Mecânicas", "D.C.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(838, "Manutenção de Máquinas", "Manu. Máquinas", "M.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(839, "Elementos de Máquinas e Qualidade", "Ele. Máq. Qualidade", "E.M.Q."));
            // Number 840 differs from 794 only by the plural in its name and has the same two
            // short forms, Tec. Comando and T.C.
            DisciplinasOficiais.Disciplinas.Add(new DTO(840, "Tecnologia de Comando", "Tec. Comando", "T.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(841, "Fundamentos da Comunicação e Informação", "F. Comunicação e Informação", "F.C.I."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(842, "Design", "Design", "D."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(843, "Áudio e Video", "Áud. e Video", "A.V."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(844, "Termodinãmica Aplicada", "Termodinãmica Apl.", "T.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(845, "Práticas Oficinais (e Laboratoriais)", "Prát. Ofi. Laboratoriais", "P.O.L."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(846, "Tecnologia de Máquinas e Motores", "Tec. Máq. Motores", "T.M.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(847, "Prática Oficinal de Mecânico", "Prát. Ofi. Mecânico", "P.O.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(848, "Elementos de Máquinas", "Ele. Máquinas", "E.M."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(849, "Técnicas de Laboratório", "Téc. Laboratório", "T.L."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(850, "Química Analítica", "Química Analítica", "Q.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(851, "Ecologia e Poluição", "Eco. Poluição", "E.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(852, "Controle da Qualidade", "C. Qualidade", "C.Q."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(853, "Química Orgânica", "Química Orgânica", "Q.O."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(854, "Tecnologias de Química", "Tec. Química", "T.Q."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(855, "Métodos Instrumentais de Análise", "Métodos I. Análise", "M.I.A."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(856, "Técnologia de Petróleos", "Tec. Petróleos", "T.P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(857, "Mandarim", "Mand.", "M."));
            // Number 858 shares its third form EF with 583, whose name also starts Estágio
            // Formativo, while its second form E.F.UFCD differs.
            DisciplinasOficiais.Disciplinas.Add(new DTO(858, "Estágio Formativo (CRE)", "E.F.UFCD", "EF"));
            // Number 868 is added here, before 859 to 867, so the end of the list is not in
            // numeric order: a binary search by number, or code that assumes each number is larger
            // than the one before, fails on this stretch unless the list is sorted first.
            DisciplinasOficiais.Disciplinas.Add(new DTO(868, "Portefólio", "Porte.", "P."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(859, "Balanço de Competências", "Balan. Comp.", "B.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(860, "Igualdade de Oportunidades", "Igual. Opo.", "I.O."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(861, "Procura Ativa de Emprego", "Proc. Ativa Emprego", "P.A.E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(862, "Legislação Laboral", "Leg. Lab.", "L.L."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(863, "Empreendedorismo", "Empree.", "E."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(864, "Linguagem e Comunicação", "Ling. Com.", "L.C."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(865, "Linguagem e Comunicação - Língua Estrangeira Inglês", "Ling. Est. Ing.", "L.C.L.E.I."));
            DisciplinasOficiais.Disciplinas.Add(new DTO(866, "Matemática para a Vida", "Mat. Vida", "M.P.V."));
            // The last Add; after it the method returns, the field holds the finished list, and
            // Listar hands that list out.
            DisciplinasOficiais.Disciplinas.Add(new DTO(867, "Cidadania e Empregabilidade", "Cid. Emp.", "C.E."));

        }
    }
}
