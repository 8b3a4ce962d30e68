// Medkit: what the library needs from the platform (the application context).
package io.jalralio.medkit.api.utils

import android.content.Context

class PlatformConfig(val context: Context)
