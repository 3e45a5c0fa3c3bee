/*
 * Builds an attendance-checking model whose constructor loads lookup data from the `bd` data
 * source into memory and keeps it on the instance. It reads the calendar events and two catalogs
 * (incidence types and justifications), and turns fixed catalog texts into numeric ids held in
 * fields. It also fills a hard-coded list of organisational units, each tagged with a modality
 * value. Last, it takes snapshots of worker data, agreements, schedules and check-clock areas.
 * Each new instance repeats every query, so the data reflects the database as it was at
 * construction time.
 */
using System;
using System.Linq;

namespace Nova.Models
{
    // asistencias

    public partial class RelojChecador
    {

        /// <summary>
        /// Runs every query in sequence when the object is created, so `bd` must be usable before
        /// this body starts. The order is: calendar, incidence-type ids, justification ids, the HR
        /// head id, the fixed organisational list, then the working snapshots. Any exception in an
        /// early step, such as a missing catalog row, stops construction, and the later lists are
        /// never filled. Nothing is loaded lazily afterwards, so building an instance costs one
        /// round of reads per table.
        /// </summary>
        public RelojChecador()
        {
            // Loads every calendar event row with no filter, so the whole table is held in memory
            // for the life of the instance.
            Nomina_CalendarioEventos = bd.Nomina_CalendarioEventos.ToList();
            
            // Reads the incidence-type catalog once into a list. The lookups below then filter
            // that list in memory instead of querying again for each id.
            var idsTipoInc = bd.Catalogos_ctTipoIncidencia.ToList();

            // Each lookup takes the first row whose Incidencia equals the given text, compared
            // ordinally and in full, with case and accents significant. If no row matches,
            // FirstOrDefault returns null and reading IdTipoIncidencia throws
            // NullReferenceException, which aborts the constructor. If two rows share the text,
            // the one that comes first in the loaded list wins.
            idFalta = idsTipoInc.Where(x => x.Incidencia == "FALTA POR DÍA").FirstOrDefault().IdTipoIncidencia;
            // This text starts with "FALTA POR DÍA" but must still match in full. A row named only
            // "FALTA POR DÍA" satisfies the lookup above and not this one, because == compares
            // whole strings and does not test prefixes.
            idFaltaPorExcederPases = idsTipoInc.Where(x => x.Incidencia == "FALTA POR DÍA POR EXCEDER HORAS DE PASES DE SALIDA").FirstOrDefault().IdTipoIncidencia;
            // Resolved the same way as the lookups above. The text "FALTA HORAS CLUB" has no
            // "POR", so a catalog row spelled with it would not match.
            idFaltaHoraClub = idsTipoInc.Where(x => x.Incidencia == "FALTA HORAS CLUB").FirstOrDefault().IdTipoIncidencia;
            // "RETARDO POR DÍA" and "RETARDO POR HORA" on the next line are separate catalog rows,
            // and each keeps its own id field. Only an exact match on each full text picks the
            // right one.
            idRetardo = idsTipoInc.Where(x => x.Incidencia == "RETARDO POR DÍA").FirstOrDefault().IdTipoIncidencia;
            idRetardoPorHora = idsTipoInc.Where(x => x.Incidencia == "RETARDO POR HORA").FirstOrDefault().IdTipoIncidencia;
            // Resolved from its own catalog text, separate from the single-day late-arrival id
            // above. The two ids are held in different fields even though both texts mention late
            // arrivals.
            idFaltaRetardo = idsTipoInc.Where(x => x.Incidencia == "FALTA POR RETARDOS").FirstOrDefault().IdTipoIncidencia;
            // The plural "HORAS" must match the stored text. A row spelled "FALTA POR HORA" would
            // leave this lookup with no match, and the constructor would throw.
            idFaltaPorHora = idsTipoInc.Where(x => x.Incidencia == "FALTA POR HORAS").FirstOrDefault().IdTipoIncidencia;
            // The accented "Ó" in "OMISIÓN" is part of the match. A catalog row stored as "OMISION
            // DE SALIDA" without the accent would not be found under ordinal comparison.
            idOmisionSalida = idsTipoInc.Where(x => x.Incidencia == "OMISIÓN DE SALIDA").FirstOrDefault().IdTipoIncidencia;
            // Resolved with the same full-text, first-match rule as the other incidence types.
            idPrimaDominical = idsTipoInc.Where(x => x.Incidencia == "PRIMA DOMINICAL").FirstOrDefault().IdTipoIncidencia;
            // Here "DIAS" is written without an accent, unlike "DÍA" in the texts above. The
            // catalog row must be spelled exactly this way, or this lookup finds nothing.
            idDiasDescanso = idsTipoInc.Where(x => x.Incidencia == "DIAS DE DESCANSO OBLIGATORIO").FirstOrDefault().IdTipoIncidencia;


            // Loads the justification catalog into memory once, so the three lookups below filter
            // this list instead of querying again.
            var idsJustificaciones = bd.Incidencia_ctJustificacion.ToList();

            // Uses the same exact-text, first-match rule as the incidence types, and a missing row
            // throws the same way. The id is converted with an explicit cast to short before it is
            // stored.
            idSuspension = (short)idsJustificaciones.Where(x => x.IncidenciaJustificacion == "SUSPENSIÓN DE LABORES").FirstOrDefault().IdIncidenciaJustificacion;
            // Matches the single word "VACACIONES" in full. A row carrying any longer text is not
            // selected.
            idVacaciones = (short)idsJustificaciones.Where(x => x.IncidenciaJustificacion == "VACACIONES").FirstOrDefault().IdIncidenciaJustificacion;
            // Resolved like the other justification ids. Note that the worker query below also
            // searches for "INCAPACIDAD", but there it uses a substring test on a different
            // column.
            idIncapacidad = (short)idsJustificaciones.Where(x => x.IncidenciaJustificacion == "INCAPACIDAD").FirstOrDefault().IdIncidenciaJustificacion;

            // Gets the HR head id from a static method on Kardex_ctDatosPersonales. Its value
            // depends only on that call and not on any data loaded above.
            IdJefeRecursosHumanos = Kardex_ctDatosPersonales.getIdJefeRecursosHumanos();
            

            // Appends a fixed, hard-coded set of organisational units rather than reading them
            // from the database. The first entry, with id 0 and modality 0, is the "select a
            // place" prompt. Consumers that show the list in insertion order therefore see the
            // prompt first.
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 0, EstructuraOrganica = "SELECCIONE UN LUGAR", IdModalidadEstudio = 0 });
            // The central offices (here and the next three lines) carry modality 0, the same value
            // as the prompt entry. Filtering on modality 0 alone therefore returns the prompt
            // together with these offices.
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 3, EstructuraOrganica = "DIRECCIÓN GENERAL", IdModalidadEstudio = 0 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 4, EstructuraOrganica = "ALMACEN", IdModalidadEstudio = 0 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 5, EstructuraOrganica = "DIRECCION DE EMSAD", IdModalidadEstudio = 0 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 8, EstructuraOrganica = "DIRECCIÓN ACADÉMICA", IdModalidadEstudio = 0 });
            // Every "PLANTEL" entry uses IdModalidadEstudio 1. Their ids run 27 to 65 for numbers
            // 01 to 39, a fixed offset of 26. For example, NÚM. 01 maps to 27 and NÚM. 39 maps to
            // 65.
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 27, EstructuraOrganica = "PLANTEL NÚM. 01 OAXACA", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 28, EstructuraOrganica = "PLANTEL NÚM. 02 CUICATLÁN", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 29, EstructuraOrganica = "PLANTEL NÚM. 03 IXTLÁN", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 30, EstructuraOrganica = "PLANTEL NÚM. 04 TUTUTEPEC", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 31, EstructuraOrganica = "PLANTEL NÚM. 05 ETLA", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 32, EstructuraOrganica = "PLANTEL NÚM. 06 EL BARRIO", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 33, EstructuraOrganica = "PLANTEL NÚM. 07 TELIXTLAHUACA", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 34, EstructuraOrganica = "PLANTEL NÚM. 08 YOLOMECATL", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 35, EstructuraOrganica = "PLANTEL NÚM. 09 VALLE NACIONAL", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 36, EstructuraOrganica = "PLANTEL NÚM. 10 SANTA MARÍA ZACATEPEC", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 37, EstructuraOrganica = "PLANTEL NÚM. 11 MARÍA LOMBARDO", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 38, EstructuraOrganica = "PLANTEL NÚM. 12 JAMILTEPEC", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 39, EstructuraOrganica = "PLANTEL NÚM. 13 ASTATA", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 40, EstructuraOrganica = "PLANTEL NÚM. 14 EL CAMARÓN", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 41, EstructuraOrganica = "PLANTEL NÚM. 15 JICAYÁN", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 42, EstructuraOrganica = "PLANTEL NÚM. 16 MITLA", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 43, EstructuraOrganica = "PLANTEL NÚM. 17 AYUTLA", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 44, EstructuraOrganica = "PLANTEL NÚM. 18 TEHUANTEPEC", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 45, EstructuraOrganica = "PLANTEL NÚM. 19 CANDELARIA LOXICHA", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 46, EstructuraOrganica = "PLANTEL NÚM. 20 ASUNCIÓN IXTALTEPEC", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 47, EstructuraOrganica = "PLANTEL NÚM. 21 SAN PEDRO POCHUTLA", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 48, EstructuraOrganica = "PLANTEL NÚM. 22 IXTEPEC", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 49, EstructuraOrganica = "PLANTEL NÚM. 23 JUCHITÁN", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 50, EstructuraOrganica = "PLANTEL NÚM. 24 SAN ESTEBAN ATATLAHUCA", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 51, EstructuraOrganica = "PLANTEL NÚM. 25 SAN PABLO HUIXTEPEC", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 52, EstructuraOrganica = "PLANTEL NÚM. 26 SAN DIONISIO DEL MAR", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 53, EstructuraOrganica = "PLANTEL NÚM. 27 LA MIXTEQUITA", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 54, EstructuraOrganica = "PLANTEL NÚM. 28 AYOTZINTEPEC", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 55, EstructuraOrganica = "PLANTEL NÚM. 29 XOXOCOTLÁN", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 56, EstructuraOrganica = "PLANTEL NÚM. 30 SAN PEDRO SINIYUVI", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 57, EstructuraOrganica = "PLANTEL NÚM. 31 SANTA ELENA EL TULE", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 58, EstructuraOrganica = "PLANTEL NÚM. 32 CERRO QUEMADO", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 59, EstructuraOrganica = "PLANTEL NÚM. 33 CHAHUITES", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 60, EstructuraOrganica = "PLANTEL NÚM. 34 GUEVEA DE HUMBOLDT", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 61, EstructuraOrganica = "PLANTEL NÚM. 35 SAN JOSÉ AYUQUILA", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 62, EstructuraOrganica = "PLANTEL NÚM. 36 BENEMÉRITO JUÁREZ", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 63, EstructuraOrganica = "PLANTEL NÚM. 37 SAN GABRIEL MIXTEPEC", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 64, EstructuraOrganica = "PLANTEL NÚM. 38 SANTA MARÍA HUATULCO", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 65, EstructuraOrganica = "PLANTEL NÚM. 39 SAN JOSÉ LACHIGUIRÍ", IdModalidadEstudio = 1 });
            // Every "EMSAD" entry uses IdModalidadEstudio 2, and their ids have gaps, so an id
            // cannot be worked out from the unit number. For example, NÚM. 01 is 66, an offset of
            // 65, while NÚM. 05 is 67, an offset of 62. Ids such as 68, 72 and 73 do not appear at
            // all.
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 66, EstructuraOrganica = "EMSAD NÚM. 01 COIXTLAHUACA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 67, EstructuraOrganica = "EMSAD NÚM. 05 TEPETLAPA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 69, EstructuraOrganica = "EMSAD NÚM. 07 PEÑOLES", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 70, EstructuraOrganica = "EMSAD NÚM. 08 SAN PABLO COATLAN", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 71, EstructuraOrganica = "EMSAD NÚM. 09 SAN PEDRO CAJONOS", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 74, EstructuraOrganica = "EMSAD NÚM. 12 JUQUILA MIXES", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 75, EstructuraOrganica = "EMSAD NÚM. 13 SAN BALTAZAR LOXICHA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 76, EstructuraOrganica = "EMSAD NÚM. 14 ZAPOTITLÁN LAGUNAS", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 77, EstructuraOrganica = "EMSAD NÚM. 15 SANTA MARÍA OZOLOTEPEC", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 78, EstructuraOrganica = "EMSAD NÚM. 16 SANTIAGO COMALTEPEC", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 79, EstructuraOrganica = "EMSAD NÚM. 17 SAN JOSÉ DEL PACIFICO", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 80, EstructuraOrganica = "EMSAD NÚM. 18 SINDIHUI", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 81, EstructuraOrganica = "EMSAD NÚM. 19 SANTA INÉS DE ZARAGOZA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 82, EstructuraOrganica = "EMSAD NÚM. 20 SAN MIGUEL PERAS", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 83, EstructuraOrganica = "EMSAD NÚM. 21 SAN MIGUEL DEL PUERTO", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 85, EstructuraOrganica = "EMSAD NÚM. 23 CABECERA NUEVA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 86, EstructuraOrganica = "EMSAD NÚM. 24 SANTO DOMINGO IXCATLAN", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 88, EstructuraOrganica = "EMSAD NÚM. 26 SAN BALTAZAR CHICHICAPAM", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 90, EstructuraOrganica = "EMSAD NÚM. 28 COLLANTES", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 91, EstructuraOrganica = "EMSAD NÚM. 29 GUERRERO ITUNDUJIA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 92, EstructuraOrganica = "EMSAD NÚM. 30 ZARAGOZA ITUNDUJIA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 93, EstructuraOrganica = "EMSAD NÚM. 31 SANTO DOMINGO YOSOÑAMA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 94, EstructuraOrganica = "EMSAD NÚM. 32 SANTA MARÍA ECATEPEC", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 95, EstructuraOrganica = "EMSAD NÚM. 33 GENERAL FELIPE ANGELES", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 96, EstructuraOrganica = "EMSAD NÚM. 34 SAN CRISTOBAL CHAYUCO", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 97, EstructuraOrganica = "EMSAD NÚM. 35 SAN ANTONINO EL ALTO", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 98, EstructuraOrganica = "EMSAD NÚM. 36 LA MERCED DEL POTRERO", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 99, EstructuraOrganica = "EMSAD NÚM. 37 GUADALUPE DE RAMÍREZ", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 100, EstructuraOrganica = "EMSAD NÚM. 38 TEZOATLÁN", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 101, EstructuraOrganica = "EMSAD NÚM. 39 SANTA CATARINA YOSONOTU", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 102, EstructuraOrganica = "EMSAD NÚM. 40 CHIVELA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 103, EstructuraOrganica = "EMSAD NÚM. 41 SAN FRANCISCO TLAPANCINGO", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 104, EstructuraOrganica = "EMSAD NÚM. 42 SAN MIGUEL TLACOTEPEC", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 106, EstructuraOrganica = "EMSAD NÚM. 44 SAN VICENTE LACHIXIO", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 107, EstructuraOrganica = "EMSAD NÚM. 45 SAN PABLO TIJALTEPEC", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 108, EstructuraOrganica = "EMSAD NÚM. 46 COLONIA CUAUHTÉMOC", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 109, EstructuraOrganica = "EMSAD NÚM. 47 SAN MIGUEL CHICAHUA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 110, EstructuraOrganica = "EMSAD NÚM. 48 ZEGACHE", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 113, EstructuraOrganica = "EMSAD NÚM. 51 MAGDALENA PEÑASCO", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 114, EstructuraOrganica = "EMSAD NÚM. 52 BUENAVISTA LOXICHA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 115, EstructuraOrganica = "EMSAD NÚM. 53 LA VENTA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 116, EstructuraOrganica = "EMSAD NÚM. 54 SAN LORENZO TEXMELUCAN", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 118, EstructuraOrganica = "EMSAD NÚM. 56 SANTA MARÍA SOLA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 119, EstructuraOrganica = "EMSAD NÚM. 57 SAN JUAN CABEZA DEL RÍO", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 120, EstructuraOrganica = "EMSAD NÚM. 58 EL CIRUELO", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 121, EstructuraOrganica = "EMSAD NÚM. 59 VILLA TALEA DE CASTRO", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 122, EstructuraOrganica = "EMSAD NÚM. 60 VILLA DE CHILAPA DE DÍAZ", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 123, EstructuraOrganica = "EMSAD NÚM. 61 ABEJONES", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 125, EstructuraOrganica = "EMSAD NÚM. 63 SAN SEBASTIAN NOPALERA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 126, EstructuraOrganica = "EMSAD NÚM. 64 SANTA MARÍA CUQUÍLA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 128, EstructuraOrganica = "EMSAD NÚM. 66 MAGDALENA YODOCONO", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 129, EstructuraOrganica = "EMSAD NÚM. 67 QUIEGOLANI", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 130, EstructuraOrganica = "EMSAD NÚM. 68 SAN MATEO PEÑASCO", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 131, EstructuraOrganica = "EMSAD NÚM. 69 SAN MARTÍN ITUNYOSO", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 132, EstructuraOrganica = "EMSAD NÚM. 70 SANTA MARÍA PUXMETACAN", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 133, EstructuraOrganica = "EMSAD NÚM. 71 SANTA LUCÍA MONTEVERDE", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 135, EstructuraOrganica = "EMSAD NÚM. 73 SAN MIGUEL MIXTEPEC", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 136, EstructuraOrganica = "EMSAD NÚM. 74 MAGDALENA JALTEPEC", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 137, EstructuraOrganica = "EMSAD NÚM. 75 CAMELIA ROJA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 138, EstructuraOrganica = "EMSAD NÚM. 76 ARRAZOLA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 139, EstructuraOrganica = "EMSAD NÚM. 77 FLOR BATAVIA", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 140, EstructuraOrganica = "EMSAD NÚM. 78 SAN JOSÉ MONTEVERDE", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 141, EstructuraOrganica = "EMSAD NÚM. 79 SAN SIMÓN ZAHUATLAN", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 142, EstructuraOrganica = "EMSAD NÚM. 80 SANTA LUCÍA MIAHUATLAN", IdModalidadEstudio = 2 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 143, EstructuraOrganica = "EMSAD NÚM. 81 LA SABANA", IdModalidadEstudio = 2 });
            // These two planteles are added after the EMSAD block, with ids 147 and 169, even
            // though they carry modality 1. The list is therefore not grouped by modality, so
            // select by IdModalidadEstudio rather than by position. They also break the offset of
            // 26 seen above: NÚM. 40 would otherwise be 66.
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 147, EstructuraOrganica = "PLANTEL NÚM. 40 SANTA MARÍA ATZOMPA", IdModalidadEstudio = 1 });
            CatalogoEstructuraOrganica.Add(new Models.CatalogoEstructuraOrganica { IdEstructuraOrganica = 169, EstructuraOrganica = "PLANTEL NÚM. 41 SANTO DOMINGO TONALÁ", IdModalidadEstudio = 1 });
            // Keeps only worker rows whose RestringirMenu is null, plus any row whose Incidencia
            // contains "INCAPACIDAD" as a substring. The filter comes before ToList, so only rows
            // meeting either condition end up in the list.
            vwDatosAspirantesTrabajadores = bd.vwDatosAspirantesTrabajadores.Where(b => b.RestringirMenu == null || b.Incidencia.Contains("INCAPACIDAD")).ToList();
            // Loads every row with no filter.
            Convenios_stRelacionConvenioLaboral = bd.Convenios_stRelacionConvenioLaboral.ToList();

            // Sets `hoy` to today's date at midnight. The filter below then compares end dates
            // against the start of today rather than the current time.
            var hoy = DateTime.Today;
            // Keeps rows whose start is at or before the current instant and whose end is today or
            // later, or has no end at all. For example, a row starting today at 08:00 is left out
            // if the instance is built at 07:30 and kept if built at 09:00. A row whose
            // FechaTermino is today at 00:00 still passes, because it is >= hoy. A row that ended
            // yesterday is dropped. Rows that become active after construction appear only in a
            // later instance.
            Nomina_RelojChecadorLibre = bd.Nomina_RelojChecadorLibre.Where(d => (d.FechaInicio <= DateTime.Now && d.FechaTermino >= hoy) || (d.FechaInicio <= DateTime.Now && d.FechaTermino == null)).ToList();

            // This line and the three after it load whole tables with no filter, so the instance
            // keeps full in-memory copies for any later lookups.
            Nomina_HorariosConvenioConfiguracion = bd.Nomina_HorariosConvenioConfiguracion.ToList();
            Nomina_RelojChecadorAreas = bd.Nomina_RelojChecadorAreas.ToList();
            Nomina_HorariosEspeciales = bd.Nomina_HorariosEspeciales.ToList();
            Nomina_RelojChecadorAreasEstructuraOrganica = bd.Nomina_RelojChecadorAreasEstructuraOrganica.ToList();
        }

    }

}
