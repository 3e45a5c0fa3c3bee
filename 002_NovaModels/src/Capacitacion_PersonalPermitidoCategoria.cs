/*
 * Stores a link between a course offered within a convocatoria and a category, and groups static
 * helpers that read catalogues and send course invitations. Each lookup helper creates its own
 * bdNovaEntities instance, sorts one table and turns the result into a list with ToList. No
 * context or state is shared between calls, so the helpers can be called in any order.
 * getConvocatorias keeps only convocatoria-course rows whose course starts after the current
 * moment, and its elements are the same type that EnviarEmailInvitacion takes as item. The
 * invitation path builds a full HTML body from item and its related course and convocatoria, wraps
 * the recipient data in a CorreoPersonalizado, and reports the send as a bool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Security.Cryptography;

namespace Nova.Models
{
    /// <summary>
    /// Each row pairs one convocatoria-course (IdConvocatoriaCursos) with one category
    /// (IdCategoria), and the two navigation properties expose the matching objects. None of the
    /// static members read instance data, so they are called on the type without needing a row.
    /// </summary>
    public class Capacitacion_PersonalPermitidoCategoria
    {
        /// <summary>
        /// Own key of the row; nothing in this class reads or assigns it, so its value comes from
        /// whoever creates or loads the row.
        /// </summary>
        public int IdPersonalPermitidoCategoria { get; set; }
        /// <summary>
        /// Identifies the convocatoria-course this entry belongs to, the same kind of record that
        /// the Capacitacion_stConvocatoriasCursos property holds and that getConvocatorias lists.
        /// </summary>
        public int IdConvocatoriaCursos { get; set; }
        /// <summary>
        /// Typed Int16 rather than int like the other two keys, so only values from -32768 to 32767
        /// fit; code that copies a category id from an int source has to cast explicitly, and a
        /// value outside that range cannot be stored here.
        /// </summary>
        public Int16 IdCategoria { get; set; }

        /// <summary>
        /// Related convocatoria-course object, declared virtual so a runtime subclass may override
        /// its accessors. Its FechaInicioCurso and its own Capacitacion_stConvocatoria are the
        /// values getConvocatorias filters and sorts on, and EnviarEmailInvitacion reads the same
        /// kind of object through its item parameter.
        /// </summary>
        public virtual Capacitacion_stConvocatoriasCursos Capacitacion_stConvocatoriasCursos { get; set; }
        /// <summary>
        /// Related category object, virtual like the navigation above; getCategorias returns every
        /// object of this type, sorted by its Categoria text.
        /// </summary>
        public virtual Plazas_ctCategoria Plazas_ctCategoria { get; set; }

        /// <summary>
        /// Returns every category with no filter, ordered ascending by the Categoria text. The
        /// return type is the non-generic IEnumerable, so callers that need typed access must cast
        /// or use OfType, and an empty table gives an empty list rather than null.
        /// </summary>
        public static IEnumerable getCategorias()
        {
            // A new context is created on each call, so each call reads the table as it is at that
            // moment and nothing is cached between calls or shared with the other helpers.
            bdNovaEntities db = new bdNovaEntities();
            // ToList runs the query here, before the method returns, so the caller enumerates an
            // in-memory list and not a deferred query that would run later against this context.
            // The sort happens before the list is built, so callers receive the rows already
            // ordered.
            return db.Plazas_ctCategoria.OrderBy(r => r.Categoria).ToList(); ;
        }

        /// <summary>
        /// Same pattern as getCategorias, applied to the RelacionLaboral catalogue: all rows,
        /// sorted ascending by their RelacionLaboral text, returned as an untyped IEnumerable that
        /// callers must cast to use the element members.
        /// </summary>
        public static IEnumerable getRelacionLaboral()
        {

            // Fresh context for this call alone, so the list reflects the catalogue's current
            // contents and does not depend on any earlier helper call.
            bdNovaEntities db = new bdNovaEntities();
            // Ordering is applied inside the query and then materialised; entries with texts "B",
            // "A", "C" come back as A, B, C. An empty catalogue yields an empty list.
            return db.Catalogos_ctRelacionLaboral.OrderBy(r => r.RelacionLaboral).ToList(); ;
        }

        /// <summary>
        /// Returns all ConvenioLaboral catalogue rows ordered by their ConvenioLaboral text; like
        /// the other lookups it takes no parameters and applies no filter, so every stored row is
        /// included.
        /// </summary>
        public static IEnumerable getConvenioLaboral()
        {
            // Own context per call, as in the other helpers; no instance is reused between this
            // and any other method here.
            bdNovaEntities db = new bdNovaEntities();
            // Unlike the two helpers above, this line has no extra empty statement, but the
            // behaviour is the same: sort ascending, materialise with ToList, return the untyped
            // list.
            return db.Catalogos_ctConvenioLaboral.OrderBy(r => r.ConvenioLaboral).ToList();
        }

        /// <summary>
        /// Returns all EstructuraOrganica catalogue rows sorted by their EstructuraOrganica text,
        /// following the same read-sort-materialise pattern as the other catalogue helpers.
        /// </summary>
        public static IEnumerable getEstructuraOrganica()
        {
            // New context for this call only, so the result does not share tracked objects with
            // lists returned by the other helpers.
            bdNovaEntities db = new bdNovaEntities();
            // Rows with identical EstructuraOrganica text have no defined order among themselves,
            // because the text is the only sort key.
            return db.Catalogos_ctEstructuraOrganica.OrderBy(r => r.EstructuraOrganica).ToList();
        }

        /// <summary>
        /// Lists the convocatoria-course rows whose course has not started yet, with the newest
        /// convocatoria first. The filter uses the course start date while the sort uses the
        /// related convocatoria's start date, so rows that share one convocatoria start date have
        /// no defined order among themselves.
        /// </summary>
        public static IEnumerable getConvocatorias()
        {
            // Context created per call, like the catalogue helpers; the returned rows are tied to
            // this instance, and nothing else in the method touches it after ToList.
            bdNovaEntities db = new bdNovaEntities();

            // The current time is read once into a local so the whole query compares against a
            // single instant. DateTime.Now is the local machine clock, so the filter assumes
            // FechaInicioCurso values are stored on that same clock.
            DateTime hoy = DateTime.Now;
            // The comparison is strict: with hoy at 10:00, a course starting at 10:00 is dropped
            // and one starting at 10:01 is kept, so a course that began earlier today is no longer
            // listed. Sorting is descending on the related convocatoria's FechaInicioConvocatoria,
            // which puts the convocatoria with the latest start at the top.
            return db.Capacitacion_stConvocatoriasCursos
                .Where(h => h.FechaInicioCurso > hoy)
                .OrderByDescending(y => y.Capacitacion_stConvocatoria.FechaInicioConvocatoria).ToList();
        }

        //METODO PARA ENVIAR CORREO DE INVITACIÓN A CURSOS
        public static bool EnviarEmailInvitacion(string email, Capacitacion_stConvocatoriasCursos item, string url)
        {
            // Starts as true and is changed only in the catch, so the method returns false exactly
            // when building the mail model or sending it throws.
            bool respuesta = true;


            // Copy of url used as the href of the invitation button in the body; url itself goes
            // into LinkUrl of the mail model, so both carry the same text. It is concatenated into
            // the markup unchanged, so callers must pass a complete address.
            string url2 = url;


            // The body is one concatenated string: a head with inline CSS and a body of nested
            // fixed-layout tables. Each band is a 100%-wide dark outer table holding an 800px
            // BoxWrap table split 120 + 560 + 120. Media queries at 900, 640 and 480px shrink
            // these widths, and every matching block applies with the later one winning; on a
            // 500px screen the 900 and 640 rules both match, so BoxWrap ends at 440px. Under
            // 900px, respo-margin becomes 20px, giving 20 + 560 + 20 = 600, which matches
            // BoxWrap's 600px at that size.
            string mensaje = "<html xmlns='http://www.w3.org/1999/xhtml'>" +
"<head>" +

   "   <!-- Define Charset -->" +
    "<meta http-equiv='Content-Type' content='text/html; charset=utf-8'>" +
 "   <!-- Responsive Meta Tag -->" +
    "<meta name='viewport' content='width=device-width; initial-scale=1.0; maximum-scale=1.0;'>" +
  "  <!-- Facebook sharing information tags -->" +

    "<title>Activacion de cuenta</title>" +

  "  <link href='https://fonts.googleapis.com/css?family=Source+Sans+Pro:200,300,400' rel='stylesheet' type='text/css'>" +


   " <style type='text/css' data-premailer='ignore'>" +
        "/* iPad Text Smoother */" +
        "div, p, a, li, td {" +
         "   -webkit-text-size-adjust: none;" +
       " }" +

       ".ReadMsgBody {" +
        "    width: 100%;" +
         "   background-color: #ffffff;" +
       " }" +

        ".ExternalClass {" +
         "   width: 100%;" +
          "  background-color: #ffffff;" +
       " }" +

        "body {" +
         "   width: 100%;" +
          "  background-color: #ffffff;" +
           " margin: 0;" +
            "padding: 0;" +
           " -webkit-font-smoothing: antialiased;" +
            "text-align: left;" +
        "}" +

       " html {" +
       "     width: 100%;" +
       " }" +

        "img {" +
         "   border: 0px;" +
          "  outline: none;" +
           " text-decoration: none;" +
            "display: block;" +
       " }" +

        "a img {" +
         "   border: none;" +
       " }" +

       " a {" +
        "    color: inherit;" +
         "   text-decoration: none;" +
         "   text-align: inherit;" +
      "  }" +

       " .Rounded_Bottom {" +
        "    border-bottom-left-radius: 3px;" +
          "  -webkit-border-bottom-left-radius: 3px;" +
         "   -moz-border-radius-bottomleft: 3px;" +
          "  border-bottom-right-radius: 3px;" +
          "  -webkit-border-bottom-right-radius: 3px;" +
          "  -moz-border-radius-bottomright: 3px;" +
       " }" +

    "    .Rounded_Top {" +
        "    border-top-left-radius: 3px;" +
      "      -webkit-border-top-left-radius: 3px;" +
      "      -moz-border-radius-topleft: 3px;" +
       "     border-top-right-radius: 3px;" +
       "     -webkit-border-top-right-radius: 3px;" +
      "      -moz-border-radius-topright: 3px;" +
      "  }" +

    "  .Text_H1 {" +
       "     font-family: 'Source Sans Pro', sans-serif;" +
       "     font-size: 36px;" +
      "      letter-spacing: -1px;" +
       "     font-weight: 400;" +
       "     font-style: normal;" +
        " " +
        "    color: #222427;" +
        "    line-height: 120%;" +
      "      text-align: left;" +
    "    }" +

    "    .Text_H2 {" +
       "     font-family: 'Source Sans Pro', sans-serif;" +
       "     font-size: 24px;" +
      "      letter-spacing: -1px;" +
       "     font-weight: 400;" +
        "    font-style: normal;" +
         "   " +
          "  color: #222427;" +
          "  line-height: 150%;" +
        "    text-align: left;" +
   "     }" +

   "     .Text_H3 {" +
      "      font-family: 'Source Sans Pro', sans-serif;" +
      "      font-size: 14px;" +
      "      letter-spacing: 0px;" +
      "      font-weight: 400;" +
       "     font-style: normal;" +
       "     text-decoration: none;" +
         "   " +
         "   color: #656d78;" +
         "   line-height: 175%;" +
         "   text-align: left;" +
     " }" +

     " .Text_H4 {" +
       "     font-family: sans-serif;" +
         "   " +
        "    font-weight: normal;" +
        "    font-style: normal;" +
       "     text-decoration: none;" +
       "     text-transform: uppercase;" +
        "    color: #DBDBDB;" +
       "     line-height: 200%;" +
        "    text-align: left;" +
    "    }" +

    "    .btn-style {" +
          "border-color: #B3B1B1;" +
       "      border-width: 1px;" +
         "   border-style: solid;" +
         "   border-radius: 4px;" +
         "   moz-border-radius: 4px;" +
       "}" +

       ".plan-style {" +
           "border-color: #ffffff;" +
           "border-width: 1px;" +
           "border-style: solid;" +
       "}" +

       ".border-style {" +
           "border-color: #ffffff;" +
           "border-width: 7px;" +
           "border-style: solid;" +
       "}" +
        "/*-------------------------------------- Responsive 600px PC Attributes --------------------------------------*/" +

      "  @media only screen and (max-width: 900px) {" +
        "body {" +
            "width: auto !important;" +
        "}" +
        "/* Responsive Wrappers  */" +
        ".BoxWrap {" +
            "width: 600px !important;" +
        "}" +

        ".BookLeft {" +
            "width: 300px !important;" +
        "}" +

        ".BookRight {" +
            "width: 280px !important;" +
        "}" +

        ".Respo1Column {" +
            "width: 560px !important;" +
        "}" +

        ".Respo2Column {" +
            "width: 270px !important;" +
        "}" +

        ".Respo3Column {" +
            "width: 560px !important;" +
        "}" +
        "/* Responsive Images  */" +
        ".RespoImage1Col {" +
            "width: 600px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage1ColW Img {" +
            "width: 600px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage2Col {" +
            "width: 270px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage2ColW Img {" +
            "width: 270px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3Col {" +
            "width: 560px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3ColW Img {" +
            "width: 560px !important;" +
            "height: auto !important;" +
        "}" +
        "/* Responsive Images with Padding */" +
        ".RespoImage1ColPadding {" +
            "width: 560px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage1ColPaddingW Img {" +
            "width: 560px !important;" +
            "height: auto !important;" +
        "}" +
        "/* Responsive Framed Images */" +
        ".RespoImage2ColFramed {" +
            "width: 264px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage2ColFramedW Img {" +
            "width: 264px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3ColFramed {" +
            "width: 554px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3ColFramedW Img {" +
            "width: 554px !important;" +
            "height: auto !important;" +
        "}" +
        "/* Show/Hide  */" +
        ".respo-margin {" +
            "width: 20px !important;" +
        "}" +

        ".respo-hide-pc {" +
            "display: none !important;" +
        "}" +

        ".respo-show-pc {" +
            "display: block !important;" +
        "}" +
        "/* General  */" +
        ".respo-text-left {" +
            "text-align: left !important;" +
        "}" +

        ".respo-center-pc {" +
            "text-align: center !important;" +
        "}" +
    "}" +

    "    /*-------------------------------------- Responsive 440px Tablet Attributes --------------------------------------*/" +

    "    @media only screen and (max-width: 640px) {" +
        "body {" +
            "width: auto !important;" +
        "}" +
        "/* Responsive Wrappers  */" +
        ".BoxWrap {" +
            "width: 440px !important;" +
        "}" +

        ".BookLeft {" +
            "width: 440px !important;" +
        "}" +

        ".BookRight {" +
            "width: 440px !important;" +
        "}" +

        ".Respo1Column {" +
            "width: 420px !important;" +
        "}" +

        ".Respo2Column {" +
            "width: 400px !important;" +
        "}" +

        ".Respo3Column {" +
            "width: 400px !important;" +
        "}" +

        ".RespoTabletWidth {" +
            "width: 400px !important;" +
        "}" +

        ".Respo2ColumnTablet {" +
            "width: 400px !important;" +
        "}" +
        "/* Responsive Images  */" +
        ".RespoImage1Col {" +
            "width: 440px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage1ColW Img {" +
            "width: 440px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage2Col {" +
            "width: 400px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage2ColW Img {" +
            "width: 400px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3Col {" +
            "width: 400px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3ColW Img {" +
            "width: 400px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3ColTablet {" +
            "width: 400px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3ColWTablet Img {" +
            "width: 400px !important;" +
            "height: auto !important;" +
        "}" +
        "/* Responsive Images with Padding */" +
        ".RespoImage1ColPadding {" +
            "width: 400px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage1ColPaddingW Img {" +
            "width: 400px !important;" +
            "height: auto !important;" +
        "}" +
        "/* Responsive Framed Images */" +
        ".RespoImage2ColFramed {" +
            "width: 394px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage2ColFramedW Img {" +
            "width: 394px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3ColFramed {" +
            "width: 394px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3ColFramedW Img {" +
            "width: 394px !important;" +
            "height: auto !important;" +
        "}" +
        "/* Responsive Tablet and Mobile Only */" +
        ".RespoImage2ColTablet {" +
            "width: 400px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage2ColTabletW Img {" +
            "width: 400px !important;" +
            "height: auto !important;" +
        "}" +
        "/* Show/Hide  */" +
        ".respo-hide-tablet {" +
            "display: none !important;" +
        "}" +

        ".respo-show-tablet {" +
            "display: block !important;" +
        "}" +
        "/* Responsive Text Align & Size */" +
        ".Text_H1 {" +
            "font-size: 36px !important;" +
            "line-height: 125% !important;" +
        "}" +

        ".Text_H2 {" +
            "font-size: 36px !important;" +
            "line-height: 140% !important;" +
        "}" +

        ".Text_H3 {" +
            "font-size: 14px !important;" +
            "line-height: 150% !important;" +
            "font-weight: normal !important;" +
        "}" +

        ".Text_H4 {" +
            "font-size: 15px !important;" +
            "line-height: 150% !important;" +
            "font-weight: normal !important;" +
        "}" +

        ".respo-center-tablet {" +
            "text-align: center !important;" +
        "}" +

        ".respo-spacer {" +
            "height: 200px !important;" +
        "}" +
    "}" +

    "/*-------------------------------------- Responsive 280px Mobile Attributes --------------------------------------*/" +

    "@media only screen and (max-width: 480px) {" +
        "body {" +
            "width: auto !important;" +
        "}" +
        "/* Responsive Wrappers  */" +
        ".BoxWrap {" +
            "width: 280px !important;" +
        "}" +

        ".BookLeft {" +
            "width: 280px !important;" +
        "}" +

        ".BookRight {" +
            "width: 280px !important;" +
        "}" +

        ".Respo1Column {" +
            "width: 260px !important;" +
        "}" +

        ".Respo2Column {" +
            "width: 240px !important;" +
        "}" +

        ".Respo3Column {" +
            "width: 240px !important;" +
        "}" +

        ".RespoTabletWidth {" +
            "width: 240px !important;" +
        "}" +

        ".Respo2ColumnTablet {" +
            "width: 240px !important;" +
        "}" +
        "/* Responsive Images  */" +
        ".RespoImage1Col {" +
            "width: 280px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage1ColW Img {" +
            "width: 280px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage2Col {" +
            "width: 240px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage2ColW Img {" +
            "width: 240px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3Col {" +
            "width: 240px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3ColW Img {" +
            "width: 240px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3ColTablet {" +
            "width: 240px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3ColWTablet Img {" +
            "width: 240px !important;" +
            "height: auto !important;" +
        "}" +
        "/* Responsive Images with Padding */" +
        ".RespoImage1ColPadding {" +
            "width: 240px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage1ColPaddingW Img {" +
            "width: 240px !important;" +
            "height: auto !important;" +
        "}" +
        "/* Responsive Framed Images */" +
        ".RespoImage2ColFramed {" +
            "width: 234px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage2ColFramedW Img {" +
            "width: 234px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3ColFramed {" +
            "width: 234px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage3ColFramedW Img {" +
            "width: 234px !important;" +
            "height: auto !important;" +
        "}" +
        "/* Responsive Tablet and Mobile Only */" +
        ".RespoImage2ColTablet {" +
            "width: 240px !important;" +
            "height: auto !important;" +
        "}" +

        ".RespoImage2ColTabletW Img {" +
            "width: 240px !important;" +
            "height: auto !important;" +
        "}" +
        "/* Show/Hide  */" +
        ".respo-hide-mobile {" +
            "display: none !important;" +
        "}" +
        "/* Responsive Text Align & Size */" +
        ".Text_H1 {" +
            "font-size: 24px !important;" +
            "line-height: 125% !important;" +
        "}" +

        ".Text_H2 {" +
            "font-size: 24px !important;" +
            "line-height: 140% !important;" +
        "}" +

        ".Text_H3 {" +
            "font-size: 18px !important;" +
            "line-height: 150% !important;" +
            "font-weight: normal !important;" +
        "}" +

        ".Text_H4 {" +
            "font-size: 11px !important;" +
            "line-height: 150% !important;" +
            "font-weight: normal !important;" +
        "}" +

        ".respo-center-mobile {" +
            "text-align: center !important;" +
        "}" +

        ".respo-spacer {" +
            "height: 100px !important;" +
        "}" +
    " }" +
    "</style>" +


"</head>" +
"<body>" +

  " <!-- ********************************************************************************************************* -->" +
   " <!-- Begin Module: 1 Column | NoPadding | NoBreak -->" +
  "  <table width='100%' class='BackgroundColor04' bgcolor='#262a2b' cellpadding='0' cellspacing='0' border='0' style='table-layout: fixed; margin: 0 auto;'>" +
        "<tbody>" +
            "<tr>" +
               " <td align='center'>" +
                   " <table class='BoxWrap' width='800' align='center' cellpadding='0' cellspacing='0'>" +
                    "    <tbody>" +
                      "      <tr>" +
                       "         <td height='20'></td>" +
                       "     </tr>" +
                       "     <tr>" +
                       "         <td>" +
                       "             <table width='100%' cellpadding='0' cellspacing='0'>" +
                     "               <tbody>" +
                    "                    <tr>" +
                       "                     <td class='Text_H3' style='text-align:center; color:#ffffff!important;' mc:edit='Text_H31'>" +
                       "                         <span><i> </i></span>" +
                       "                     </td>" +
                     "                   </tr>" +
                     "               </tbody>" +
                    "            </table>" +
                      "      </td>" +
                      "  </tr>" +
                      "  <tr>" +
                     "       <td height='20'></td>" +
                   "     </tr>" +
                   " </tbody>" +
               " </table>" +
               " </td>" +
           "</tr>" +
           " <!-- End Module: 1 Column | NoPadding | NoBreak -->" +
       " </tbody>" +
   " </table>" +


    " <!-- ********************************************************************************************************* -->" +
    " <!-- Begin Module: 2 Column | Padding | BreakOnPC -->" +
    " <table width='100%' class='BackgroundColor04' bgcolor='#262a2b' cellpadding='0' cellspacing='0' border='0' style='table-layout: fixed; margin: 0 auto;'>" +
        "<tbody>" +
            "<tr>" +
               " <td align='center'>" +
                   " <table class='BoxWrap BackgroundColor05 Rounded_Top' bgcolor='#DBDBDB' width='800' align='center' cellpadding='0' cellspacing='0'>" +
                     "   <tbody>" +
                    "        <tr>" +
                    "          <td colspan='3' width='100%' height='20'></td>" +
                   "         </tr>" +
                  "          <tr>" +
                   "             <td width='120' class='respo-margin'></td>" +
                  "              <td width='560'>" +
                   "                 <!-- // Begin: First Column \\\\ -->" +
                  "                  <table class='Respo1Column' align='left' cellpadding='0' cellspacing='0'>" +
                   "                     <tbody>" +
                   "                         <tr>" +
                    "                            <td width='75' class='Respo1Column' align='center' valign='top'>" +
                     "                           <img mc:edit='' src='https://www.school.example/Nova/img/logo.png' alt=' ' border=' 0' style='width: 75px; display: block;'>" +
                     "                       </td>" +
                   "                     </tr>" +
                   "                 </tbody>" +
                  "              </table>" +
                  "              <!-- // End: First Column \\\\ -->" +
                   "             <!-- ************************** -->" +
                   "             <!-- // Begin: Second Column \\\\ -->" +
                   "             <table class='Respo1Column' align='right' cellpadding='0' cellspacing='0'>" +
                   "                 <tbody>" +
                   "                     <tr>" +
                   "                         <td>" +
                    "                            <table align='center' cellpadding='0' cellspacing='0'>" +
                    "                                <tbody>" +
                    "                                    <tr>" +
                    "                                        <td class='Text_H3' style='line-height:50px!important; color:#ffffff!important;' mc:edit='Text_H32'>" +
                    "                                            " +
                       "                                     </td>" +
                       "                                 </tr>" +
                      "                              </tbody>" +
                      "                          </table>" +
                     "                       </td>" +
                     "                   </tr>" +
                    "                </tbody>" +
                   "             </table>" +
                  "              <!-- // End: Second Column \\\\ -->" +
                 "           </td>" +
                "            <td width='120' class='respo-margin'></td>" +
               "         </tr>" +
              "          <tr>" +
               "             <td colspan='3' width='100%' height='20'></td>" +
              "          </tr>" +
              " </tbody>" +
           " </table>" +
       " </td>" +
   " </tr>" +
   " <!-- End Module: 2 Column | Padding | BreakOnPC -->" +
" </tbody>" +
 "</table>" +

 " <!-- ********************************************************************************************************* -->" +
 " <!-- Begin Module: Caption - One Column Segment -->" +
 " <table width='100%' class='BackgroundColor04' bgcolor='#262a2b' cellpadding='0' cellspacing='0' border='0' style='table-layout: fixed; margin: 0 auto;'>" +
    "    <tbody>" +
    "        <tr>" +
    "            <td align='center'>" +
    "                <table class='BoxWrap fixed-bg-style BackgroundColor01' bgcolor='#ffffff' width='800' align='center' cellpadding='0' cellspacing='0'>" +
    "                    <tbody>" +
     "                       <tr>" +
     "                           <td width='100%' colspan='3' height='20'>&nbsp;</td>" +
     "                       </tr>" +
     "                       <tr>" +
     "                           <td width='100%' colspan='3' height='20'>&nbsp;</td>" +
     "                       </tr>" +
    "                        <tr>" +
     "                           <td width='120' class='respo-margin'></td>" +
     "                           <td class='RespoTabletWidth' width='560'>" +
     "                               <table width='100%' cellpadding='0' cellspacing='0'>" +
    "                                    <tbody>" +
    "                                        <tr>" +
    "                                            <td class='Text_H1' style='text-align:center;' mc:edit='Text_H13'>" +
    "                                                <span>Lo invitamos a formar parte del curso  " + item.Capacitacion_ctCurso.Curso + " del " + item.FechaInicioCurso.ToShortDateString() + " al " + item.FechaTerminoCurso.ToShortDateString() +"</span>" +
        "                                            </td>" +
        "                                        </tr>" +
        "                                        <tr>" +
        "                                            <td width='100%' height='5'></td>" +
        "                                        </tr>" +
        "                                        <tr>" +
        "                                            <td class='Text_H3' style='text-align:center;' mc:edit='Text_H34'>" +
        "                                                <span>" + item.Capacitacion_stConvocatoria.Convocatoria + " con vigencia del " + item.Capacitacion_stConvocatoria.FechaInicioConvocatoria.ToShortDateString()+ " al "+item.Capacitacion_stConvocatoria.FechaTerminoConvocatoria.ToShortDateString()+"</span>" +
            "                                            </td>" +
            "                                        </tr>" +
            "                                    </tbody>" +
            "                                </table>" +
            "                            </td>" +
            "                            <td width='120' class='respo-margin'></td>" +
            "                        </tr>" +
            "                    </tbody>" +
            "                </table>" +
            "            </td>" +
            "        </tr>" +
            "    </tbody>" +
            "</table>" +

            " <!-- Begin Module: Paragraph - One Column Segment -->" +
            " <table width='100%' class='BackgroundColor04' bgcolor='#262a2b' cellpadding='0' cellspacing='0' border='0' style='table-layout: fixed; margin: 0 auto;'>" +
                " <tbody>" +
                    " <tr>" +
                        " <td align='center'>" +
                            " <table class='BoxWrap fixed-bg-style BackgroundColor05' bgcolor='#DBDBDB' width='800' align='center' cellpadding='0' cellspacing='0'>" +
                                " <tbody>" +
                                    " <tr>" +
                                        " <td width='100%' colspan='3' height='20'>&nbsp;</td>" +
                                    " </tr>" +
                                    " <tr>" +
                                        " <td width='100%' colspan='3' height='20'>&nbsp;</td>" +
                                    " </tr>" +
                                    " <tr>" +
                                        " <td width='120' class='respo-margin'></td>" +
                                        " <td class='RespoTabletWidth' width='560'>" +
                                            " <table width='100%' cellpadding='0' cellspacing='0'>" +
                                                " <tbody>" +
                                                    " <tr>" +
                                                        " <td class='Text_H1 respo-center-tablet' style='color:#ffffff!important; text-align:center;' mc:edit='Text_H117'>" +
                                            "                   " +
                                            "               </td>" +
                                            "           </tr>" +
                                            "           <tr>" +
                                            "               <td height='20'>&nbsp;</td>" +
                                            "           </tr>" +
                                            "           <!-- Button -->" +
                                            "           <tr>" +
                                            "               <td width='100%' align='center'>" +
                                            "                   <table class='BackgroundColor05 btn-style RespoTabletWidth' bgcolor='#DBDBDB' align='center' cellpadding='7' cellspacing='0' style='border-radius:4px;'>" +
                                            "                       <tbody style='background-color: #82BA00;'>" +
                                            "                           <tr>" +
                                            "                               <td>&nbsp; </td>" +
                                            "                               <td class='Text_H4' style='text-align: center; color:#ffffff; vertical-align: middle; text-transform:uppercase;' mc:edit='Text_H418'>" +
                                                            "                   <span style='color:#ffffff;'><a href='" + url2 + "' style='text-align: center; color:#ffffff; vertical-align: middle; text-transform:uppercase;'>Ver mas información</a></span>"+
        "                                                                       </td>" +
        "                                                                       <td>&nbsp; </td>" +
        "                                                                   </tr>" +
        "                                                               </tbody>" +
        "                                                           </table>" +
        "                                                       </td>" +
        "                                                </tr>" +
        "                                            </tbody>" +
        "                                        </table>" +
        "                                    </td>" +
        "                                    <td width='120' class='respo-margin'></td>" +
        "                                </tr>" +
        "                                <tr>" +
        "                                    <td width='100%' colspan='3' height='20'>&nbsp;</td>" +
        "                                </tr>" +
        "                                <tr>" +
        "                                    <td width='100%' colspan='3' height='20'>&nbsp;</td>" +
        "                                </tr>" +
        "                            </tbody>" +
        "                        </table>" +
        "                    </td>" +
        "                </tr>" +
        "            </tbody>" +
        "        </table>" +
        "        <!-- End Module: Paragraph - One Column Segment -->" +
        "        <!-- ********************************************************************************************************* -->" +
        "        <!-- Begin Module: 2 Column | Padding | BreakOnPC -->" +
        "        <table width='100%' class='BackgroundColor04' bgcolor='#262a2b' cellpadding='0' cellspacing='0' border='0' style='table-layout: fixed; margin: 0 auto;'>" +
        "            <tbody>" +
        "                <tr>" +
        "                    <td align='center'>" +
        "                        <table class='BoxWrap BackgroundColor01 Rounded_Bottom' bgcolor='#ffffff' width='800' align='center' cellpadding='0' cellspacing='0'>" +
        "                            <tbody>" +
        "                                <tr>" +
        "                                    <td colspan='3' width='100%' height='20'></td>" +
        "                                </tr>" +
        "                                <tr>" +
        "                                    <td width='120' class='respo-margin'></td>" +
        "                                    <td width='560'>" +
        "                                        <!-- // Begin: First Column \\\\ -->" +
        "                                        <table class='Respo1Column' align='left' cellpadding='0' cellspacing='0'>" +
        "                                            <tbody>" +
        "                                                <tr>" +
        "                                                    <td>" +
        "                                                        <table align='center' cellpadding='0' cellspacing='0'>" +
        "                                                            <tbody>" +
        "                                                                <tr>" +
        "                                                                    <td class='Text_H3' style='line-height:50px!important; text-align:center;' mc:edit='Text_H319'>" +
        "                                                                        <span>Departamento de Sistemas | Departamento de Capacitación - " + DateTime.Now.Year.ToString()+" </span>" +
             "                                                               </td>" +
             "                                                           </tr>" +
             "                                                       </tbody>" +
             "                                                   </table>" +
             "                                               </td>" +
             "                                           </tr>" +
             "                                       </tbody>" +
             "                                   </table>" +
             "                                   <!-- // End: First Column \\\\ -->" +
             "                                   <!-- ************************** -->" +
             "                                   <!-- // Begin: Second Column \\\\ -->" +
             "                                   <table class='Respo1Column' align='right' cellpadding='0' cellspacing='0'>" +
             "                                       <tbody>" +
             "                                           <tr>" +
             "                                               <td>" +
             "                                                   <table align='center' cellpadding='0' cellspacing='0'>" +
             "                                                       <tbody>" +
             "                                                           <tr>" +
             "                                                               <td class='Text_H3' style='line-height:50px!important; text-align:center;' mc:edit='Text_H320'>" +
                     "                                                           <span><a href='https://www.school.example/Nova'>Sistema Nova - Colegio Ejemplo </a></span>" +
            "                                                                   </td>" +
            "                                                               </tr>" +
            "                                                           </tbody>" +
            "                                                       </table>" +
            "                                                   </td>" +
            "                                               </tr>" +
            "                                           </tbody>" +
            "                                       </table>" +
            "                                       <!-- // End: Second Column \\\\ -->" +
            "                                   </td>" +
            "                                   <td width='120' class='respo-margin'></td>" +
            "                               </tr>" +
            "                               <tr>" +
            "                                   <td colspan='3' width='100%' height='20'></td>" +
            "                               </tr>" +
            "                           </tbody>" +
            "                       </table>" +
            "                   </td>" +
            "               </tr>" +
            "               <!-- End Module: 2 Column | Padding | BreakOnPC -->" +
            "           </tbody>" +
            "       </table>" +

            "    <!-- ********************************************************************************************************* -->" +
            "    <!-- Begin Module: 1 Column | NoPadding | NoBreak -->" +
            "    <table width='100%' class='BackgroundColor04' bgcolor='#262a2b' cellpadding='0' cellspacing='0' border='0' style='table-layout: fixed; margin: 0 auto;'>" +
            "        <tbody>" +
            "            <tr>" +
            "                <td align='center'>" +
            "                    <table class='BoxWrap' width='800' align='center' cellpadding='0' cellspacing='0'>" +
            "                        <tbody>" +
            "                            <tr>" +
            "                                <td height='20'></td>" +
            "                            </tr>" +
            "                            <tr>" +
            "                                <td height='20'></td>" +
            "                            </tr>" +
            "                        </tbody>" +
            "                    </table>" +
            "                </td>" +
            "            </tr>" +
            "            <!-- End Module: 1 Column | NoPadding | NoBreak -->" +
            "        </tbody>" +
            "    </table>" +


            " </body>" +
            " </html>";

            // Only the model creation and the send are guarded. The body above is built before
            // this block from item.Capacitacion_ctCurso.Curso, the course start and end dates, and
            // the convocatoria name and validity dates. Because of that, a null item or a missing
            // related course or convocatoria throws to the caller instead of returning false.
            // Those dates use ToShortDateString, so their format follows the current culture. The
            // footer appends DateTime.Now.Year, so it shows the year in which the mail is built.
            try
            {
                // Nombre and DestinatarioEmail both receive the address, because no separate name
                // is passed in; LugarTrabajo, Firma, DirigidoA and DireccionFirma are set to empty
                // strings. Fecha and Hora record the moment the mail is built with fixed patterns,
                // so 2:05 PM becomes "14:05". The "/" in the date pattern is replaced by the
                // current culture's date separator. The title repeats the course name read from
                // item, so a missing related course would also fail here.
                Models.Correo.CorreoPersonalizado correosAlumnoViewModel = new Models.Correo.CorreoPersonalizado()
                {
                    Nombre = email,
                    DestinatarioEmail = email,
                    TituloCorreo = "Invitación para el curso " + item.Capacitacion_ctCurso.Curso,
                    LugarTrabajo = "",
                    Firma = "",
                    DirigidoA = "",
                    DireccionFirma = "",
                    Fecha = DateTime.Now.ToString("dd/MM/yyyy"),
                    Hora = DateTime.Now.ToString("HH:mm"),
                    LinkUrl = url
                };

                // The HTML built above is passed as a separate argument alongside the model, which
                // carries the recipient, title, date, time and link. Any exception thrown by this
                // call, or by the initializer above, is caught below and turns the result into
                // false.
                CorreoService.EnviarCorreoPersonalizadoConCuerpoDirecto(correosAlumnoViewModel, mensaje);

            }
            catch (Exception)
            {
                // The exception object is discarded, so the caller learns only that the attempt
                // failed, not why; the method makes no second attempt.
                respuesta = false;
            }
            // true means only that the send call returned without throwing; this method has no
            // further information about what happened to the message afterwards.
            return respuesta;
        }
    }

}
