/*
 * Saves a bulk-load context after each item. On the first call it turns off change detection and
 * validation, and every commitCount items it can swap in a fresh context through the ref
 * parameter.
 */
using System.Data.Entity;

public static class EntityFrameworkExtensions
{

    public static void SaveChanges(ref Nova.Models.bdNovaEntities context, int count, int commitCount, bool recreateContext)
    {
        if (count == 1)
        {
            context.Configuration.AutoDetectChangesEnabled = false;
            context.Configuration.ValidateOnSaveEnabled = false;
        }

        context.SaveChanges();

        // With commitCount 100, counts 100 and 200 dispose and replace the context; a commitCount
        // of 0 throws DivideByZeroException.
        if (count % commitCount == 0)
        {
            if (recreateContext)
            {
                context.Dispose();
                context = null;

                context = new Nova.Models.bdNovaEntities();
                context.Configuration.AutoDetectChangesEnabled = false;
                context.Configuration.ValidateOnSaveEnabled = false;
            }
        }
    }
}
