unsafe partial class Module
{
    //
    // Exports
    //
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glRotatef(float angle, float x, float y, float z);
    /// <summary>
    /// Imported from the C math library. The float acos overload below reaches this double version
    /// through acosf. An explicit double argument binds here rather than to the float wrapper.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libm.so.6"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double acos(double x);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libm.so.6"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double sqrt(double x);
    /// <summary>
    /// C library rand returns a value from 0 up to RAND_MAX. Gaussian takes it modulo 1001, and the
    /// sequence repeats from run to run unless srand is given a varying seed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libc"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int rand();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libm.so.6"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double log(double x);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libm.so.6"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double cos(double x);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glVertex3f(float x, float y, float z);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glColor3f(float red, float green, float blue);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glBegin(uint mode);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glEnd();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGLU.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void gluLookAt(double eyeX, double eyeY, double eyeZ, double centerX, double centerY, double centerZ, double upX, double upY, double upZ);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGLU.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void gluPerspective(double fovy, double aspect, double zNear, double zFar);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glViewport(int x, int y, int width, int height);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glLoadIdentity();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glMatrixMode(uint mode);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void glTexImage2D(uint target, int level, int internalFormat, int width, int height, int border, uint format, uint type, void* pixels);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glTexParameteri(uint target, uint pname, int param);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glBindTexture(uint target, uint texture);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void glGenTextures(int n, uint* textures);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glEnable(uint cap);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libm.so.6"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double sin(double x);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glutSwapBuffers();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glDisable(uint cap);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glPopMatrix();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glTexCoord2f(float s, float t);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glTranslatef(float x, float y, float z);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glPushMatrix();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glAlphaFunc(uint func, float @ref);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glBlendFunc(uint sfactor, uint dfactor);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glClear(uint mask);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libc"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void exit(int status);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glutMainLoop();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libc"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int time(int* tloc);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libc"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void srand(uint seed);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glClearColor(float red, float green, float blue, float alpha);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glutInitWindowSize(int width, int height);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glutInitWindowPosition(int x, int y);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glutInitDisplayMode(uint displayMode);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void et(std._Lockit* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.CompilerServices.SpecialName]
    public static extern unsafe std._Lockit* eu(std._Lockit* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libc"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memcpy(void* dest, void* src, uint n);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libc"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memmove(void* dest, void* src, uint n);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libstdc++.so.6", EntryPoint = "_ZdlPv"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* ptr);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* ex(uint p0, std._DebugHeapTag_t* p1, sbyte* p2, int p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libc"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* ptr);
    /// <summary>
    /// The entry point is the mangled name of global operator new taking a size. _Allocate calls
    /// it, and the plain-allocator deallocate releases its blocks through delete.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libstdc++.so.6", EntryPoint = "_Znwm"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint size);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libc"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint fread(void* ptr, uint size, uint nmemb, _iobuf* stream);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libc"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fclose(_iobuf* stream);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libc"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe _iobuf* fopen(sbyte* pathname, sbyte* mode);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libc"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* malloc(uint size);
    /// <summary>
    /// Writes width*height pixels in the requested format into the caller's buffer, starting at the
    /// lower-left corner (x, y). The buffer must be large enough, so tgaGrabScreenSeries sizes it
    /// at 4 bytes per pixel.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libGL.so.1"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void glReadPixels(int x, int y, int width, int height, uint format, uint type, void* pixels);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libc"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint fwrite(void* ptr, uint size, uint nmemb, _iobuf* stream);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libc"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint strlen(sbyte* s);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern uint _mainCRTStartup();

    //
    // Constants
    //

    private const uint GL_PROJECTION = 0x1701;
    /// <summary>
    /// Standard GL enum values passed to glMatrixMode. reshape switches to the projection matrix to
    /// rebuild the perspective, then back to the modelview matrix for the camera.
    /// </summary>
    private const uint GL_MODELVIEW = 0x1700;
    /// <summary>
    /// GL_RGBA together with GL_UNSIGNED_BYTE makes glReadPixels return 4 bytes per pixel, which
    /// matches the w*h*4 allocation in tgaGrabScreenSeries.
    /// </summary>
    private const uint GL_RGBA = 0x1908;
    private const uint GL_UNSIGNED_BYTE = 0x1401;
    /// <summary>
    /// ASCII code of the Escape key, compared with the byte that keyboard receives.
    /// </summary>
    private const int KEY_ESC = 27;
    /// <summary>
    /// GLUT's code for the down-arrow special key. It is compared only in specialUp, which receives
    /// the key as an int.
    /// </summary>
    private const int KEY_DOWN = 103;
    /// <summary>
    /// GLUT mouse button and state codes compared in mouse. GLUT_DOWN is 0, so a release (state 1)
    /// fails every test there.
    /// </summary>
    private const int GLUT_LEFT_BUTTON = 0;
    private const int GLUT_RIGHT_BUTTON = 2;
    private const int GLUT_DOWN = 0;

    //
    // Methods
    //

    public static float acosf(float _X)
    {
        // Widens the float to double so the call binds to the C library acos, then narrows the
        // result back to float. sqrtf, cosf, logf and sinf use the same widen, call, narrow
        // pattern.
        var _Result = (float)acos((double)_X);
        return _Result;
    }

    public static float sqrtf(float _X)
    {
        var _Result = (float)sqrt((double)_X);
        return _Result;
    }

    /// <summary>
    /// Float overloads like this one (acos, sqrt, cos, log, sin) let float arguments, as in yaw,
    /// return a float instead of binding to the double externs.
    /// </summary>
    public static float acos(float _X)
    {
        var result = acosf(_X);
        return result;
    }

    public static float sqrt(float _X)
    {
        var result = sqrtf(_X);
        return result;
    }

    /// <summary>
    /// Scales the three floats at v in place to unit length by dividing each by the Euclidean
    /// magnitude. The caller must pass three writable floats and a nonzero vector, and the return
    /// value is 0 in every case. Example: (3, 4, 0) has magnitude 5 and becomes (0.6, 0.8, 0).
    /// </summary>
    public static unsafe int normalize(float* v)
    {
        // The float sum binds to the float sqrt overload, which goes through sqrtf to the double C
        // library sqrt.
        float magnitude = (float)sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);
        v[0] /= magnitude;
        v[1] /= magnitude;
        v[2] /= magnitude;
        return 0;
    }

    public static float cosf(float _X)
    {
        var _Result = (float)cos((double)_X);
        return _Result;
    }

    public static float logf(float _X)
    {
        var _Result = (float)log((double)_X);
        return _Result;
    }

    public static float sinf(float _X)
    {
        var _Result = (float)sin((double)_X);
        return _Result;
    }

    public static float cos(float _X)
    {
        var result = cosf(_X);
        return result;
    }

    public static float log(float _X)
    {
        var result = logf(_X);
        return result;
    }

    public static float sin(float _X)
    {
        var result = sinf(_X);
        return result;
    }

    /// <summary>
    /// Fills *y1 and *y2 with two independent standard normal samples using the polar (Marsaglia)
    /// method. It draws a point in the square from -1 to 1 on each axis, keeps it only if it lies
    /// inside the unit circle, then scales it. Both pointers must be writable.
    /// </summary>
    public static unsafe void Gaussian(float* y1, float* y2)
    {
        float x1, x2, w;
        do 
        {
            // rand() % 1001 gives 0..1000, so 0.002 * n - 1 spans -1 to 1 in steps of 0.002. For
            // example, n = 750 gives 0.5.
            x1 = (float)(0.002 * (float)(rand() % 1001) - 1);
            x2 = (float)(0.002 * (float)(rand() % 1001) - 1);
            // w is the squared distance from the origin. The loop repeats while the point lies on
            // or outside the unit circle (w >= 1) or sits exactly at the origin (w == 0), because
            // log(0) is not finite and the method needs 0 < w < 1.
            w = x1 * x1 + x2 * x2;
        } while (w >= 1 || w == 0);

        // Worked example: x1 = 0.6 and x2 = 0 give w = 0.36 and ln 0.36 ≈ -1.022, so w becomes
        // sqrt(2.043 / 0.36) ≈ 2.382 and the outputs are about 1.429 and 0. log takes the float
        // overload, while the double quotient binds to the C library sqrt.
        w = (float)sqrt((-2.0 * log(w)) / w);
        *y1 = x1 * w;
        *y2 = x2 * w;
    }

    /// <summary>
    /// Reshape handler that records the new window size, keeps the aspect ratio from dividing by
    /// zero, and rebuilds both matrices. The projection then matches the window and the camera
    /// matches the eye and look fields. keyboard also calls it after changing fovy, passing the
    /// stored width and height.
    /// </summary>
    public static void reshape(int w1, int h1)
    {

        width = w1;
        height = h1;

        // A minimized window can report height 0, and clamping it to 1 keeps the aspect division
        // finite. Example: 800 by 0 gives aspect 800.
        if (0 == height)
        {
            height = 1;
        }

        // Multiplying by 1.0f forces float division, so 800 by 600 gives 1.333 rather than the
        // integer 1.
        aspect = 1.0f * width / height;
        // gluPerspective multiplies onto the current matrix, so the projection is reset first.
        // Without glLoadIdentity, every resize would stack a new frustum on top of the old one.
        glMatrixMode(GL_PROJECTION);
        glLoadIdentity();
        width = w1;
        height = h1;
        
        glViewport(0, 0, width, height);
        gluPerspective(fovy, aspect, zNear, zFar);
        // The camera transform also starts from identity on the modelview matrix, so repeated
        // calls don't accumulate.
        glMatrixMode(GL_MODELVIEW);
        glLoadIdentity();
        // The target point is the eye plus the look vector, so the camera looks along (lookX,
        // lookY, lookZ) from wherever walk and fly have moved the eye.
        gluLookAt(eyeX, eyeY, eyeZ, eyeX + lookX, eyeY + lookY, eyeZ + lookZ, upX, upY, upZ);
    }

    /// <summary>
    /// Moves the eye along the look vector, scaled by units. In mode 0 the Y component is skipped,
    /// so the camera keeps its height; in mode 1 it follows the full direction. Example: look (0,
    /// 0.5, -1) with units 5 moves Z by -5, and moves Y by 2.5 only in mode 1.
    /// </summary>
    public static void walk(float units)
    {
        eyeX = eyeX + lookX * units;
        if(cameraType == 1)
        {
            eyeY = eyeY + lookY * units;
        }
            
        eyeZ = eyeZ + lookZ * units;
    }

    /// <summary>
    /// Moves the eye along the up vector by units, but only when cameraType is 1. In mode 0 the
    /// call has no effect.
    /// </summary>
    public static void fly(float units)
    {
        if(cameraType == 1)
        {
            eyeX = eyeX + upX * units;
            eyeY = eyeY + upY * units;
            eyeZ = eyeZ + upZ * units;
        }
    }

    /// <summary>
    /// Tilts the view by nudging only lookY, by 0.01 per unit; with pitchDelta 5, each call adds
    /// 0.05. lookX and lookZ stay as they are, so the direction is not renormalized.
    /// </summary>
    public static void pitch(float units)
    {
        lookY = (float)(lookY + 0.01 * units);
    }

    /// <summary>
    /// Sets the horizontal look direction from an absolute angle in radians rather than adding to
    /// it, so callers must pass the accumulated heading. Angle 0 gives X 0 and Z -1, looking down
    /// negative Z; angle π/2 gives X 1 and Z 0. lookY is untouched.
    /// </summary>
    public static void yaw(float angle)
    {
        lookX = sin(angle);
        lookZ = -cos(angle);
    }

    /// <summary>
    /// Key-down handler. Most keys only set a rate (walkDelta, yawDelta, pitchDelta, flyDelta) that
    /// stays set until keyboardUp clears it. The zoom and capture keys act at once, and the handler
    /// finishes by calling display.
    /// </summary>
    public static void keyboard(byte key, int x, int y)
    {
        if (key == KEY_ESC)
        {
            // Escape ends the process immediately through the C library exit, with status 1.
            exit(1);
        }

        // '1' selects the mode in which walk stays level and fly does nothing. '2' lets walk
        // follow the pitched look vector and enables fly.
        if(key == '1')
        {
            cameraType = 0;
        }

        if(key == '2')
        {
            cameraType = 1;
        }

        if (key == 'w')
        {
            walkDelta = 5;
        }

        if (key == 'r')
        {
            pitchDelta = 5;
        }

        // 'a' and 'd' set opposite yaw rates of 0.05. 'w'/'s' and 'r'/'f' pair up the same way
        // with ±5, so a later press overwrites the value set by the opposite key.
        if (key == 'a')
        {
            yawDelta = -.05f;
        }

        if (key == 's')
        {
            walkDelta = -5;
        }

        if (key == 'd')
        {
            yawDelta = .05f;
        }

        if (key == 'f')
        {
            pitchDelta = -5;
        }

        if (key == ' ')
        {
            flyDelta = 5;
        }


        //zoom

        if (key == 'z' && fovy < 179)
        {
            // A new field of view only takes effect through a new projection, so reshape is called
            // with the stored size to rebuild it with the changed fovy. Each press moves fovy by 2
            // degrees.
            fovy += 2;
            reshape(width, height);
        }

        if (key == 'x' && fovy > 1)
        {
            fovy -= 2;
            reshape(width, height);
        }

        // The shown frame is drawn again into the back buffer and read from there.
        if (key == 'p')
        {
            drawScene();
            // fixed pins the UTF-8 literal, and its explicit terminating zero lets it be passed as
            // a C string pointer.
            fixed (byte* name = "screen\0"u8)
            {
                // Reads the whole window, starting from the lower-left corner.
                tgaGrabScreenSeries((sbyte*)name, 0, 0, width, height);
            }
        }

        // Redraws after each key, so a change of camera mode, field of view or rate shows without
        // waiting for another event.
        display();
    }

    /// <summary>
    /// Key-up handler that clears the rate keyboard set for the same key. 'w' and 's' both clear
    /// walkDelta, so releasing either one stops walking even if the other is still held. 'a'/'d'
    /// and 'r'/'f' share a rate in the same way.
    /// </summary>
    public static void keyboardUp(byte key, int x, int y)
    {
        if (key == 'w')
        {
            walkDelta = 0;
        }

        if (key == 'r')
        {
            pitchDelta = 0;
        }

        if (key == 'a')
        {
            yawDelta = 0;
        }

        if (key == 's')
        {
            walkDelta = 0;
        }

        if (key == 'd')
        {
            yawDelta = 0;
        }

        if (key == 'f')
        {
            pitchDelta = 0;
        }

        if (key == ' ')
        {
            flyDelta = 0;
        }

        display();
    }

    /// <summary>
    /// Releasing the down arrow clears flyDelta, the same rate the space bar sets in keyboard.
    /// </summary>
    public static void specialUp(int key, int x, int y)
    {
        if (key == KEY_DOWN)
        {
            flyDelta = 0;
        }
        display();
    }

    /// <summary>
    /// A left-button press toggles wireframe and a right-button press toggles billboard. Releases
    /// match neither test but still lead to display.
    /// </summary>
    public static void mouse(int button, int state, int x, int y)
    {
        if (button == GLUT_LEFT_BUTTON && state == GLUT_DOWN)
        {
            if (wireframe)
            {
                wireframe = false;
            }
            else
            {
                wireframe = true;
            }
        }

        if (button == GLUT_RIGHT_BUTTON && state == GLUT_DOWN)
        {
            if (billboard)
            {
                billboard = false;
            }
            else
            {
                billboard = true;
            }
        }
        display();
    }

    /// <summary>
    /// Copies the single byte at _Right into _Left.
    /// </summary>
    public static unsafe void assign(sbyte* _Left, sbyte* _Right)
    {
        {
            * _Left = *_Right;
        }
    }

    /// <summary>
    /// memcpy needs source and destination that do not overlap. Use move when they might.
    /// </summary>
    public static unsafe sbyte* copy(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        // memcpy returns its destination, so this returns _First1.
        void* result = memcpy(_First1, _First2, _Count);
        return (sbyte*)result;
    }

    /// <summary>
    /// memmove allows overlap, which erase depends on.
    /// </summary>
    public static unsafe sbyte* move(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        void* result = memmove(_First1, _First2, _Count);
        return (sbyte*)result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.l* dg(std.l* _This, std.l* __unnamed000)
    {
        // Returns _This without reading either argument.
        return (_This);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std._DebugHeapString* _DebugHeapString(std._DebugHeapString* _This,
        std._DebugHeapString* _Right)
    {
        // Casts both pointers to the other string pointer type and forwards them. The result is
        // _This whatever that call does.
        _DebugHeap_basic_string((std._DebugHeap_basic_string*)_This, (std._DebugHeap_basic_string*)_Right);
        return (_This);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std._Timevec* _Timevec(std._Timevec* _This,
        std._Timevec* _Right)
    {
        // Delegates to op_Assign, so constructing from _Right takes its value and leaves _Right
        // holding 0.
        op_Assign(_This, _Right);
        return (_This);
    }

    /// <summary>
    /// Moves the leading int from _Right into _This, then zeroes it in _Right, so only the target
    /// holds the value afterwards. Because the read comes before the zeroing, the value ends up as
    /// 0 when _This and _Right are the same object.
    /// </summary>
    public static unsafe std._Timevec* op_Assign(std._Timevec* _This,
        std._Timevec* _Right)
    {
        (*(int*)_This) = (*(int*)_Right);
        (*(int*)_Right) = (0);
        std._Timevec* result;
        result = _This;
        return result;
    }

    /// <summary>
    /// Copies the leading pointer from _Right into the target, then passes that value to _Incref.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.locale* locale(std.locale* _This,
        std.locale* _Right)
    {
        (*(void**)_This) = (*(void**)_Right);
        _Incref((*(void**)_This));
        return (_This);
    }

    /// <summary>
    /// Returns the int at offset 20 as unsigned. assign, erase and _Grow use it as the length. The
    /// other type's size is the same read.
    /// </summary>
    public static unsafe uint size(std.basic_string* _This)
    {
        int result;
        {
            result = *(int*)((byte*)_This + 20);
        }
        return (uint)result;
    }

    /// <summary>
    /// Releases any heap storage and leaves an empty inline string. _Tidy with _Built true and size
    /// 0 copies no bytes, frees the block only when offset 24 is 16 or more, then writes 15 there.
    /// </summary>
    public static unsafe void destroy(std._DebugHeap_basic_string* _This)
    {
        _Tidy(_This, true, 0);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std._DebugHeapAllocator* _DebugHeapAllocator(std._DebugHeapAllocator* _This, std._DebugHeapAllocator* _Right)
    {
        // allocator returns its first argument, so this returns _This.
        allocator((std.allocator*)_This, (std.allocator*)_Right);
        return (_This);
    }

    /// <summary>
    /// Replaces _This with at most _Count bytes of _Right, starting at _Roff. In both the self and
    /// the distinct case, the selected bytes end up at the start of _This.
    /// </summary>
    public static unsafe std.basic_string* assign(std.basic_string* _This,
    std.basic_string* _Right, uint _Roff, uint _Count)
    {
        // _Roff past the end goes to _Xran before _Num is computed. Without that check the unsigned
        // subtraction below would wrap to a huge count.
        if (size(_Right) < _Roff)
        {
            _Xran((std._String_base*)_This);
        }
        // _Num is what remains of _Right after _Roff, capped by _Count. Example: size 10 and _Roff
        // 3 give 7, and _Count 4 caps it to 4; a very large _Count keeps all 7.
        uint _Num = size(_Right) - _Roff;
        if (_Count < _Num)
        {
            _Num = _Count;
        }

        // Assigning part of a string to itself is done in place with two erases, since copying
        // from _Right into _This would read bytes that _Grow may move or release. erase caps the
        // count, so npos removes everything from the offset. With size 10, _Roff 3 and _Num 4,
        // erase(7, npos) leaves 7 bytes, then erase(0, 3) leaves the 4 bytes that were at 3..6.
        // Erasing the head first would shift the tail and make offset 7 wrong.
        if (_This == _Right)
        {
            erase(_This, (_Roff + _Num), npos);
            erase(_This, (0), _Roff);
        }
        else if (_Grow(_This, (_Num), false))
        {
            // _Grow returns true only for a nonzero _Num. For 0 it has already set the length to
            // 0, so an empty selection leaves _This empty and skips the copy. memcpy is usable
            // here because _This and _Right are different strings.
            copy(_Myptr(_This),
                                                     (sbyte*)((byte*)c_str(_Right) + (int)_Roff), _Num);
            // The length is set to _Num only after the bytes are in place.
            _Eos(_This, _Num);
        }
        return _This;
    }

    /// <summary>
    /// Switches a string to inline mode, keeping _Newsize bytes. Callers keep _Newsize below 16 so
    /// it fits the inline buffer at offset 4: _Grow passes at most 15, and destroy passes 0.
    /// </summary>
    public static unsafe void _Tidy(std.basic_string* _This,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Built, uint _Newsize)
    {
        if (_Built && 16u <= ((uint)(*(int*)((byte*)_This + 24))))
        {
            sbyte* _Ptr;
            // The heap pointer is read before the copy because the inline buffer at offset 4
            // overlaps the slot that holds it. Copying first would overwrite the pointer and lose
            // the block.
            _Ptr = (sbyte*)(*(void**)((byte*)_This + 4));
            if (0u < _Newsize)
            {
                // Keeps the first _Newsize bytes by copying them from the heap block into the
                // inline buffer. With 0, nothing is copied.
                copy(((sbyte*)((byte*)_This + 4)), _Ptr, _Newsize);
            }
            // Passes offset 24 plus one as the count, so 31 gives 32. This deallocate ignores the
            // count and calls delete.
            deallocate((std.allocator*)_This, _Ptr, ((uint)(*(int*)((byte*)_This + 24))) + 1u);
        }
        (*(int*)((byte*)_This + 24)) = 15;
        // 15 at offset 24 is below the 16 threshold, so c_str and _Myptr now resolve to the inline
        // buffer. The length is then set to _Newsize.
        _Eos(_This, _Newsize);
    }

    /// <summary>
    /// Data pointer rule of every c_str and _Myptr: if the value at offset 24 is 16 or more, the
    /// pointer at offset 4 points to the data. Otherwise the data lies inline starting at offset
    /// 4.
    /// </summary>
    public static unsafe sbyte* c_str(std.basic_string* _This)
    {
        void* result;
        {
            // Example: 15 selects the inline bytes at offset 4, while 31 selects the heap pointer
            // stored there.
            if (16u <= ((uint)(*(int*)((byte*)_This + 24))))
            {
                result = (*(void**)((byte*)_This + 4));
            }
            else
            {
                result = (void*)((byte*)_This + 4);
            }
        }
        return (sbyte*)result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std._String_val* _String_val(std._String_val* _This, std.allocator* _Al)
    {
        // allocator returns its first argument, so this returns _This.
        allocator((std.allocator*)_This, (std.allocator*)_Al);
        return (_This);
    }

    /// <summary>
    /// Returns the target unchanged and ignores the second argument. dg, _DebugHeapAllocator,
    /// _String_val and _DebugHeap_String_val reduce to
    /// this.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.allocator* allocator(std.allocator* _This, std.allocator* _Right)
    {
        return (_This);
    }

    /// <summary>
    /// Same range assignment as assign, using the size, erase, _Grow, _Myptr and _Eos helpers.
    /// </summary>
    public static unsafe std._DebugHeap_basic_string* assign(std._DebugHeap_basic_string* _This,
        std._DebugHeap_basic_string* _Right, uint _Roff, uint _Count)
    {
        // The out-of-range _Roff check comes before the subtraction, so the unsigned difference
        // cannot wrap.
        if (size(_Right) < _Roff)
        {
            _Xran((std._String_base*)_This);
        }
        uint _Num;
        _Num = size(_Right) - _Roff;
        if (_Count < _Num)
        {
            _Num = _Count;
        }

        // Self-assignment erases the tail and then the head, for the same reason as in the other
        // assign.
        if (_This == _Right)
        {
            erase(_This, (_Roff + _Num), npos);
            erase(_This, (0), _Roff);
        }
        else if (_Grow(_This, (_Num), false))
        {
            copy(_Myptr(_This),
                                                     (sbyte*)((byte*)c_str(_Right) + (int)_Roff), _Num);
            _Eos(_This, _Num);
        }
        return _This;
    }

    /// <summary>
    /// Same as _Tidy, but the heap block is released through deallocate. When _Built is false nothing is
    /// released, and offset 24 is still set to 15 and the length to _Newsize.
    /// </summary>
    public static unsafe void _Tidy(std._DebugHeap_basic_string* _This,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Built, uint _Newsize)
    {
        // With _Built false the storage is left untouched, even when offset 24 still marks a heap
        // block. Only the mode marker and the length are rewritten below.
        if (!_Built)
        {
        }
        else if (16u <= ((uint)(*(int*)((byte*)_This + 24))))
        {
            sbyte* _Ptr;
            // Read before the copy, as in the other _Tidy, because the inline copy overwrites this
            // pointer slot.
            _Ptr = (sbyte*)(*(void**)((byte*)_This + 4));
            if (0u < _Newsize)
            {
                copy(((sbyte*)((byte*)_This + 4)), _Ptr, _Newsize);
            }
            // Goes through the debug-heap deallocate, so the block is freed with free rather than
            // delete.
            deallocate((std._DebugHeapAllocator*)_This, _Ptr, ((uint)(*(int*)((byte*)_This + 24))) + 1u);
        }
        (*(int*)((byte*)_This + 24)) = (int)(15u);
        _Eos(_This, _Newsize);
    }

    public static unsafe sbyte* c_str(std._DebugHeap_basic_string* _This)
    {
        void* result;
        {
            if (16u <= ((uint)(*(int*)((byte*)_This + 24))))
            {
                result = (*(void**)((byte*)_This + 4));
            }
            else
            {
                result = (void*)((byte*)_This + 4);
            }
        }
        return (sbyte*)result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std._DebugHeap_String_val* _DebugHeap_String_val(std._DebugHeap_String_val* _This,
        std._DebugHeapAllocator* _Al)
    {
        // Ends in allocator, which returns its first argument, so this returns _This.
        _DebugHeapAllocator((std._DebugHeapAllocator*)_This, (std._DebugHeapAllocator*)_Al);
        return (_This);
    }

    /// <summary>
    /// Removes _Count bytes at _Off by sliding the later bytes left and shortening the length. _Off
    /// equal to the size is allowed and removes nothing; anything beyond it goes to _Xran.
    /// </summary>
    public static unsafe std.basic_string* erase(std.basic_string* _This,
        uint _Off, uint _Count)
    {
        if ((size(_This)) < _Off)
        {
            _Xran((std._String_base*)_This);
        }

        // After the range check this subtraction cannot wrap, and the count is capped to what lies
        // after _Off. Example: size 10, _Off 7 and _Count 5 become a count of 3.
        if (((size(_This)) - _Off) < _Count)
        {
            _Count = (size(_This)) - _Off;
        }

        // A zero count leaves the bytes and the length unchanged.
        if (0u < _Count)
        {
            // Source and destination overlap, so memmove is required. Example: erase(2, 3) on
            // "abcdefghij" moves the 5 bytes "fghij" from offset 5 to offset 2, giving "abfghij"
            // with a new size of 7.
            move(((sbyte*)((byte*)_Myptr(_This) + (int)_Off)),
                                                         ((sbyte*)((byte*)_Myptr(_This) + (int)_Off) +
                                                         (int)_Count),
                                                               ((uint)(*(int*)((byte*)_This + 20))) - _Off - _Count);
            uint _Newsize;
            _Newsize = (size(_This)) - _Count;
            _Eos(_This, _Newsize);
        }

        return _This;
    }

    /// <summary>
    /// Makes room for _Newsize bytes. A size above max_size goes to _Xlen. A size above the value at offset
    /// 24 grows the storage through _Copy and keeps the current length. Otherwise, with _Trim and a
    /// size under 16, the data goes back inline, keeping the smaller of _Newsize and the length. A
    /// size of 0 only sets the length to 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool _Grow(std.basic_string* _This,
        uint _Newsize,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Trim)
    {
        // A request above max_size goes to _Xlen before any storage is touched.
        if (max_size(_This) < _Newsize)
        {
            _Xlen((std._String_base*)_This);
        }
        // Example: offset 24 holding 15, length 10 and _Newsize 20 take this branch, and the
        // current length from offset 20 is passed to _Copy.
        if ((uint)(*(int*)((byte*)_This + 24)) < _Newsize)
        {
            _Copy(_This, _Newsize, (uint)(*(int*)((byte*)_This + 20)));
        }
        else if (_Trim && _Newsize < 16u)
        {
            // Example: offset 24 holding 31, length 10, _Trim true and _Newsize 5 give _Bufsize 5.
            // _Tidy then moves those 5 bytes inline and frees the heap block.
            uint _Bufsize;
            if (_Newsize < (size(_This)))
            {
                _Bufsize = _Newsize;
            }
            else
            {
                _Bufsize = (size(_This));
            }
            _Tidy(_This, true, _Bufsize);
        }
        else if (_Newsize == 0u)
        {
            // Reached when the size fits and no trim happened. A request for 0 empties the string
            // without releasing storage.
            _Eos(_This, (0));
        }
        byte result;
        // True tells the caller to copy _Newsize bytes and set the length. False, for a size of 0,
        // means there is nothing to copy.
        if (0u < _Newsize)
        {
            result = (byte)1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }

    /// <summary>
    /// Same data-pointer rule as c_str, returned for writing.
    /// </summary>
    public static unsafe sbyte* _Myptr(std.basic_string* _This)
    {
        void* result;
        {
            if (16u <= ((uint)(*(int*)((byte*)_This + 24))))
            {
                result = (*(void**)((byte*)_This + 4));
            }
            else
            {
                result = (void*)((byte*)_This + 4);
            }
        }
        return (sbyte*)result;
    }

    /// <summary>
    /// Releases a block obtained from allocate through operator delete; _Count is not used.
    /// </summary>
    public static unsafe void deallocate(std.allocator* _This,
        sbyte* _Ptr, uint _Count)
    {
        {
            delete(_Ptr);
        }
    }

    /// <summary>
    /// The same erase, for the other pointer type. The range check reads offset 20 directly,
    /// which is the same value size returns.
    /// </summary>
    public static unsafe std._DebugHeap_basic_string* erase(std._DebugHeap_basic_string* _This,
        uint _Off, uint _Count)
    {
        if ((uint)(*(int*)((byte*)_This + 20)) < _Off)
        {
            _Xran((std._String_base*)_This);
        }

        if (((size(_This)) - _Off) < _Count)
        {
            _Count = (size(_This)) - _Off;
        }

        if (0u < _Count)
        {
            // The ranges overlap here too, so move is used instead of copy.
            move(((sbyte*)((byte*)_Myptr(_This) + (int)_Off)),
                                                         ((sbyte*)((byte*)_Myptr(_This) + (int)_Off) +
                                                         (int)_Count),
                                                               (uint)(*(int*)((byte*)_This + 20)) -
                                                               _Off -
                                                               _Count);
            uint _Newsize;
            _Newsize = (size(_This)) - _Count;
            _Eos(_This, _Newsize);
        }

        return _This;
    }

    /// <summary>
    /// The length is read as the int at offset 20, as in the other size.
    /// </summary>
    public static unsafe uint size(std._DebugHeap_basic_string* _This)
    {
        int result;
        {
            result = *(int*)((byte*)_This + 20);
        }
        return (uint)result;
    }

    /// <summary>
    /// Same as _Grow, growing through _Copy, trimming through _Tidy and setting the length through _Eos.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool _Grow(std._DebugHeap_basic_string* _This,
        uint _Newsize,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Trim)
    {
        if (max_size(_This) < _Newsize)
        {
            _Xlen((std._String_base*)_This);
        }
        if ((uint)(*(int*)((byte*)_This + 24)) < _Newsize)
        {
            _Copy(_This, _Newsize, (uint)(*(int*)((byte*)_This + 20)));
        }
        else if (_Trim && _Newsize < 16u)
        {
            uint _Bufsize;
            // Reads the length directly from offset 20 instead of calling size; both give the same
            // value.
            if (_Newsize < ((uint)(*(int*)((byte*)_This + 20))))
            {
                _Bufsize = _Newsize;
            }
            else
            {
                _Bufsize = (size(_This));
            }
            _Tidy(_This, true, _Bufsize);
        }
        else if (_Newsize == 0u)
        {
            _Eos(_This, (0));
        }
        byte result;
        if (0u < _Newsize)
        {
            result = (byte)1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }

    public static unsafe sbyte* _Myptr(std._DebugHeap_basic_string* _This)
    {
        void* result;
        {
            if (16u <= ((uint)(*(int*)((byte*)_This + 24))))
            {
                result = (*(void**)((byte*)_This + 4));
            }
            else
            {
                result = (void*)((byte*)_This + 4);
            }
        }
        return (sbyte*)result;
    }

    /// <summary>
    /// Releases _Ptr through _DebugHeapDelete, which calls free.
    /// </summary>
    public static unsafe void deallocate(std._DebugHeapAllocator* _This,
        sbyte* _Ptr, uint _Count)
    {
        {
            _DebugHeapDelete(_Ptr);
        }
    }

    /// <summary>
    /// One less than max_size, but never below 1. With max_size returning 4294967295, this gives 4294967294.
    /// </summary>
    public static unsafe uint max_size(std.basic_string* _This)
    {
        uint _Val;
        _Val = max_size((std.allocator*)_This);
        uint result;
        // If the allocator limit were 0 or 1, subtracting 1 would wrap or give 0, so 1 is returned
        // instead.
        if (_Val <= 1u)
        {
            result = (uint)1;
        }
        else
        {
            result = (_Val - 1u);
        }
        return result;
    }

    /// <summary>
    /// Same limit as max_size.
    /// </summary>
    public static unsafe uint max_size(std._DebugHeap_basic_string* _This)
    {
        uint _Val;
        _Val = max_size((std.allocator*)_This);
        uint result;
        if (_Val <= 1u)
        {
            result = (uint)1;
        }
        else
        {
            result = (_Val - 1u);
        }
        return result;
    }

    /// <summary>
    /// Allocates _Count bytes through _Allocate, which uses operator new, and passes a null hint.
    /// </summary>
    public static unsafe sbyte* allocate(std.allocator* _This, uint _Count)
    {
        sbyte* result;
        result = _Allocate(_Count, (sbyte*)(0));
        return result;
    }

    public static unsafe uint max_size(std.allocator* _This)
    {
        // Dividing by 1, the size of an sbyte, gives 4294967295, so the positive branch is taken.
        uint _Max_size = uint.MaxValue / 1u;
        uint result;
        if (0u < _Max_size)
        {
            result = _Max_size;
        }
        else
        {
            result = 1u;
        }
        return result;
    }

    /// <summary>
    /// Null is accepted and ignored. Any other pointer goes to free, so it must come from malloc.
    /// </summary>
    public static unsafe void _DebugHeapDelete(void* _Ptr)
    {
        if (_Ptr != null)
        {
            free(_Ptr);
        }
    }

    public static unsafe sbyte* _Allocate(uint _Count, sbyte* __unnamed001)
    {
        // The count is multiplied by the 1-byte element size, so exactly _Count bytes are
        // requested. The second parameter is not used.
        void* _Ptr = @new((_Count) * 1u);
        return ((sbyte*)_Ptr);
    }

    /// <summary>
    /// Captures a w by h region of the framebuffer into a newly allocated RGBA buffer, passes it to
    /// tgaSaveSeries with 32 bits per pixel, and returns that call's result.
    /// </summary>
    public static unsafe int tgaGrabScreenSeries(sbyte* filename, int x, int y, int w, int h)
    {
        // Each RGBA pixel takes 4 bytes with one unsigned byte per channel, so 640 by 480 needs
        // 1228800 bytes. The product is computed as an int before the cast to uint.
        byte* data = (byte*)malloc((uint)(w * h * 4));
        glReadPixels(x, y, w, h, GL_RGBA, GL_UNSIGNED_BYTE, data);
        // w and h are narrowed to short, so only values up to 32767 pass through unchanged. 32
        // matches the 4 bytes per pixel that were read.
        return tgaSaveSeries(filename, (short)w, (short)h, 32, data);
    }

    /// <summary>
    /// Frees an image record and its pixel data. A null info does nothing.
    /// </summary>
    public static unsafe void tgaDestroy(tgaInfo* info)
    {
        // Free image data
        if (info != null)
        {
            // The pointer at offset 12 is read and freed first, because reading it requires info
            // to still be valid; the record itself is freed last.
            free((*(void**)((byte*)info + 12)));
            free((void*)info);
        }
    }
}
