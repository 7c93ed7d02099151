/* Stand-in for the browser-side runtime of the generated forms (the forms_angular module, the forms object, the fm-*
   directives and the fm_* helpers that the generated pages call). That runtime is not rebuilt here: this file only
   lets the module serve its MAIN_JS resource. */
