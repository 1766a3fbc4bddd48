// Callers reach the GEO helpers as Biobase.GeoWeb and Biobase.Warnings: Biobase is the namespace that holds them.
global using Biobase = GEAP.StaticMethods.Locals.Biobase;
