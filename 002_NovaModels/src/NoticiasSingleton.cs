/*
 * Caches published portal articles in one shared object: the newest news items, current news,
 * avisos and convocatorias, news created since a fixed cutoff, and the category list. Instance
 * creates it under a double-checked lock. The constructor and Reset run the five loaders in the
 * same order, and reads on a month's first day run them again once, with regenerar holding until a
 * read on another day clears it. Each loader opens its own bdNovaEntities and replaces its list
 * with a fresh one.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Nova.Models
{
    public sealed class NoticiasSingleton
    {
        static volatile NoticiasSingleton instance;
        static object syncRoot = new Object();
        public bool regenerar = false;
        /// <summary>
        /// A null FechaTermino counts as no end date in the loaders that filter by it.
        /// </summary>
        public List<Portal_Articulos> Ultimas10Noticias;
        public List<Portal_Articulos> NoticiasVigentes;
        public List<Portal_Articulos> NoticiasVigentesComunicacionSocial;
        public List<Portal_Articulos> AvisosVigentes;
        public List<Portal_Articulos> ConvocatoriasVigentes;
        public List<Portal_Categoria> Categorias;

        public void getUltimas10Noticias()
        {
            var db = new bdNovaEntities();
            // Sorts by IdArticulo descending and takes 7, keeping the seven highest ids among
            // published NOTICIAS whose FechaTermino is null or not yet past; expiry is checked
            // only at load time.
            Ultimas10Noticias = db.Portal_Articulos.Where(n => n.Portal_TipoArticulo.TipoArticulo == "NOTICIAS" && n.Publicar == true && (n.FechaTermino == null || n.FechaTermino >= DateTime.Now)).OrderByDescending(o => o.IdArticulo).Take(7).ToList();
        }

        public void getNoticiasVigentesComunicacionSocial()
        {
            var db = new bdNovaEntities();

            // Parsed with the thread's current culture; this query checks only FechaCreacion
            // against the cutoff and ignores FechaTermino.
            DateTime fechax = Convert.ToDateTime("01/01/2017");
            Categorias = db.Portal_Categoria.ToList();
            NoticiasVigentesComunicacionSocial = db.Portal_Articulos.Where(a => a.Publicar == true && a.Portal_TipoArticulo.TipoArticulo == "NOTICIAS" && a.FechaCreacion >= fechax).ToList();
        }

        public void getNoticiasVigentes()
        {
            var db = new bdNovaEntities();

            // Every loader except getUltimas10Noticias reloads Categorias with the same query, so
            // whichever runs last sets it.
            Categorias = db.Portal_Categoria.ToList();
            NoticiasVigentes = db.Portal_Articulos.Where(a => a.Publicar == true && a.Portal_TipoArticulo.TipoArticulo == "NOTICIAS" && (a.FechaTermino == null || a.FechaTermino >= DateTime.Now)).ToList();
        }

        public void getAvisosVigentes()
        {
            var db = new bdNovaEntities();

            Categorias = db.Portal_Categoria.ToList();
            AvisosVigentes = db.Portal_Articulos.Where(a => a.Publicar == true && a.Portal_TipoArticulo.TipoArticulo == "AVISOS" && (a.FechaTermino == null || a.FechaTermino >= DateTime.Now)).ToList();
        }

        public void getConvocatoriasVigentes()
        {
            var db = new bdNovaEntities();
            Categorias = db.Portal_Categoria.ToList();
            ConvocatoriasVigentes = db.Portal_Articulos.Where(a => a.Publicar == true && a.Portal_TipoArticulo.TipoArticulo == "CONVOCATORIAS" && (a.FechaTermino == null || a.FechaTermino >= DateTime.Now)).ToList();
        }

        NoticiasSingleton()
        {
            getUltimas10Noticias();
            getNoticiasVigentes();
            getNoticiasVigentesComunicacionSocial();
            getConvocatoriasVigentes();
            getAvisosVigentes();
        }

        /// <summary>
        /// Reloads through the static instance rather than this, and leaves regenerar as it is, so
        /// a first-day read can still reload once more.
        /// </summary>
        public void Reset()
        {
            instance.getUltimas10Noticias();
            instance.getNoticiasVigentes();
            instance.getNoticiasVigentesComunicacionSocial();
            instance.getConvocatoriasVigentes();
            instance.getAvisosVigentes();
        }

        public static NoticiasSingleton Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new NoticiasSingleton();
                    }
                }
                else
                {
                    if (DateTime.Now.Day == 1)
                    {
                        if (!instance.regenerar)
                        {
                            instance.getUltimas10Noticias();
                            instance.getNoticiasVigentes();
                            instance.getNoticiasVigentesComunicacionSocial();
                            instance.getConvocatoriasVigentes();
                            instance.getAvisosVigentes();
                            instance.regenerar = true;
                        }
                    }
                    else
                    {
                        instance.regenerar = false;
                    } 
                }

                return instance;
            }
        }
    }
}
