/* Stand-in for the suite's native .arx modules: each exported function calls the managed stand-in (stubs/arx/ArxStandIns.cs)
   that CadHost registers at start through arx_register; strings stay UTF-16 as the callers pass them. */
#include <string.h>

#define ARX_SLOT(ret, name, params, args, unset)                   \
    static ret (*name##_fn) params;                                \
    ret name params { return name##_fn ? name##_fn args : unset; }

#define ARX_VOID_SLOT(name, params, args)                          \
    static void (*name##_fn) params;                               \
    void name params { if (name##_fn) name##_fn args; }

/* arx_register("Name", fn): 1 when the module has the function, 0 when not. */
#define ARX_REGISTER_BEGIN int arx_register(const char *fname, void *fn) {
#define ARX_ENTRY(f) if (strcmp(fname, #f) == 0) { *(void **)&f##_fn = fn; return 1; }
#define ARX_REGISTER_END return 0; }
